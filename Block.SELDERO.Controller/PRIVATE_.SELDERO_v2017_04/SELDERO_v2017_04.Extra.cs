// Members of the SELDERO v2017_04 data types that the surviving generated files lack, in the
// form svcutil gives them; named and typed from their use in Proxy.
namespace PRIVATE_.SELDERO_v2017_04 {
    
    
    public partial class NetworkInterfaceConfigurationType {
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("StaticIPV4", typeof(NetworkInterfaceConfigurationTypeStaticIPV4), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("UseDHCP", typeof(NetworkInterfaceConfigurationTypeUseDHCP), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("WIFI", typeof(NetworkInterfaceConfigurationTypeWIFI), Order=0)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
                this.RaisePropertyChanged("Item");
            }
        }
        
        private string interfaceIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string interfaceID {
            get {
                return this.interfaceIDField;
            }
            set {
                this.interfaceIDField = value;
                this.RaisePropertyChanged("interfaceID");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class TunerFactorySettingsTypePumpingVoltage : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double waveNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double waveNumber {
            get {
                return this.waveNumberField;
            }
            set {
                this.waveNumberField = value;
                this.RaisePropertyChanged("waveNumber");
            }
        }
        
        private double valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public double Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged("Value");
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
    
    public partial class GetCurrentOperationStatusResponseMajorOperationInterleavedScan {
        
        private string singleSpectrumMeasurementTimeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string singleSpectrumMeasurementTime {
            get {
                return this.singleSpectrumMeasurementTimeField;
            }
            set {
                this.singleSpectrumMeasurementTimeField = value;
                this.RaisePropertyChanged("singleSpectrumMeasurementTime");
            }
        }
        
        private uint scansPerSpectrumField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint scansPerSpectrum {
            get {
                return this.scansPerSpectrumField;
            }
            set {
                this.scansPerSpectrumField = value;
                this.RaisePropertyChanged("scansPerSpectrum");
            }
        }
        
        private bool scansPerSpectrumSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scansPerSpectrumSpecified {
            get {
                return this.scansPerSpectrumSpecifiedField;
            }
            set {
                this.scansPerSpectrumSpecifiedField = value;
                this.RaisePropertyChanged("scansPerSpectrumSpecified");
            }
        }
    }
    
    public partial class FactorySettingsTypeSystemTemperatureRange {
        
        private double lowerBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double lowerBound {
            get {
                return this.lowerBoundField;
            }
            set {
                this.lowerBoundField = value;
                this.RaisePropertyChanged("lowerBound");
            }
        }
        
        private double upperBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double upperBound {
            get {
                return this.upperBoundField;
            }
            set {
                this.upperBoundField = value;
                this.RaisePropertyChanged("upperBound");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class NetworkInterfaceConfigurationTypeWIFI : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string sSIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SSID {
            get {
                return this.sSIDField;
            }
            set {
                this.sSIDField = value;
                this.RaisePropertyChanged("SSID");
            }
        }
        
        private string wIFIPasswordField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string WIFIPassword {
            get {
                return this.wIFIPasswordField;
            }
            set {
                this.wIFIPasswordField = value;
                this.RaisePropertyChanged("WIFIPassword");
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
    
    public partial class PersistencePut {
        
        private VolumeIDType volumeField;
        
        /// <remarks/>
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
        
        private string folderField;
        
        /// <remarks/>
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
        
        private string fileField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string File {
            get {
                return this.fileField;
            }
            set {
                this.fileField = value;
                this.RaisePropertyChanged("File");
            }
        }
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged("Value");
            }
        }
        
        private TransferEncodingType transferEncodingField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public TransferEncodingType TransferEncoding {
            get {
                return this.transferEncodingField;
            }
            set {
                this.transferEncodingField = value;
                this.RaisePropertyChanged("TransferEncoding");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class WaveNumberToMirrorDriveCalibrationTableTypeMap : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double waveNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double waveNumber {
            get {
                return this.waveNumberField;
            }
            set {
                this.waveNumberField = value;
                this.RaisePropertyChanged("waveNumber");
            }
        }
        
        private ushort mirrorDriveField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ushort mirrorDrive {
            get {
                return this.mirrorDriveField;
            }
            set {
                this.mirrorDriveField = value;
                this.RaisePropertyChanged("mirrorDrive");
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
    
    public partial class CCUPoke {
        
        private CCURegisterNameType registerNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CCURegisterNameType RegisterName {
            get {
                return this.registerNameField;
            }
            set {
                this.registerNameField = value;
                this.RaisePropertyChanged("RegisterName");
            }
        }
        
        private uint valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public uint Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged("Value");
            }
        }
    }
    
    public partial class PersistenceClear {
        
        private VolumeIDType volumeField;
        
        /// <remarks/>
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
        
        private string folderField;
        
        /// <remarks/>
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
        
        private string fileField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string File {
            get {
                return this.fileField;
            }
            set {
                this.fileField = value;
                this.RaisePropertyChanged("File");
            }
        }
    }
    
    public partial class ScanPersistenceGetFolderSummaryResponse {
        
        private uint firstScanIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint FirstScanID {
            get {
                return this.firstScanIDField;
            }
            set {
                this.firstScanIDField = value;
                this.RaisePropertyChanged("FirstScanID");
            }
        }
        
        private System.DateTime firstScanAtField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime FirstScanAt {
            get {
                return this.firstScanAtField;
            }
            set {
                this.firstScanAtField = value;
                this.RaisePropertyChanged("FirstScanAt");
            }
        }
        
        private uint lastScanIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public uint LastScanID {
            get {
                return this.lastScanIDField;
            }
            set {
                this.lastScanIDField = value;
                this.RaisePropertyChanged("LastScanID");
            }
        }
        
        private System.DateTime lastScanAtField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime LastScanAt {
            get {
                return this.lastScanAtField;
            }
            set {
                this.lastScanAtField = value;
                this.RaisePropertyChanged("LastScanAt");
            }
        }
        
        private uint totalScansField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public uint TotalScans {
            get {
                return this.totalScansField;
            }
            set {
                this.totalScansField = value;
                this.RaisePropertyChanged("TotalScans");
            }
        }
        
        private uint lastBackgroundIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public uint LastBackgroundID {
            get {
                return this.lastBackgroundIDField;
            }
            set {
                this.lastBackgroundIDField = value;
                this.RaisePropertyChanged("LastBackgroundID");
            }
        }
        
        private System.DateTime lastBackgroundAtField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public System.DateTime LastBackgroundAt {
            get {
                return this.lastBackgroundAtField;
            }
            set {
                this.lastBackgroundAtField = value;
                this.RaisePropertyChanged("LastBackgroundAt");
            }
        }
        
        private uint lastReferenceIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public uint LastReferenceID {
            get {
                return this.lastReferenceIDField;
            }
            set {
                this.lastReferenceIDField = value;
                this.RaisePropertyChanged("LastReferenceID");
            }
        }
        
        private System.DateTime lastReferenceAtField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public System.DateTime LastReferenceAt {
            get {
                return this.lastReferenceAtField;
            }
            set {
                this.lastReferenceAtField = value;
                this.RaisePropertyChanged("LastReferenceAt");
            }
        }
        
        private System.DateTime noAdditionsSinceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public System.DateTime NoAdditionsSince {
            get {
                return this.noAdditionsSinceField;
            }
            set {
                this.noAdditionsSinceField = value;
                this.RaisePropertyChanged("NoAdditionsSince");
            }
        }
        
        private System.DateTime noRemovealsSinceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public System.DateTime NoRemovealsSince {
            get {
                return this.noRemovealsSinceField;
            }
            set {
                this.noRemovealsSinceField = value;
                this.RaisePropertyChanged("NoRemovealsSince");
            }
        }
    }
    
    public partial class ScanPersistenceGetAuxScanDataResponseScan {
        
        private uint scanIDField;
        
        /// <remarks/>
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
        
        private System.DateTime scanEndTimeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime ScanEndTime {
            get {
                return this.scanEndTimeField;
            }
            set {
                this.scanEndTimeField = value;
                this.RaisePropertyChanged("ScanEndTime");
            }
        }
        
        private PersistenceScanAuxDataTypeKeyValuePair[] auxDataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AuxData", Order=2)]
        public PersistenceScanAuxDataTypeKeyValuePair[] AuxData {
            get {
                return this.auxDataField;
            }
            set {
                this.auxDataField = value;
                this.RaisePropertyChanged("AuxData");
            }
        }
    }
    
    public partial class PersistenceScanAuxDataTypeKeyValuePair {
        
        private string keyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
                this.RaisePropertyChanged("Key");
            }
        }
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged("Value");
            }
        }
    }
    
    public partial class ScanPersistenceAddResponse {
        
        private uint scanIDField;
        
        /// <remarks/>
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
    }
    
    public partial class SpectrumTypeMeasurement {
        
        private double waveNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double waveNumber {
            get {
                return this.waveNumberField;
            }
            set {
                this.waveNumberField = value;
                this.RaisePropertyChanged("waveNumber");
            }
        }
        
        private double intensityField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double intensity {
            get {
                return this.intensityField;
            }
            set {
                this.intensityField = value;
                this.RaisePropertyChanged("intensity");
            }
        }
    }
    
    public partial class ScanPersistenceExportResponse {
        
        private ScanPersistenceExportResponseBLOB bLOBField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ScanPersistenceExportResponseBLOB BLOB {
            get {
                return this.bLOBField;
            }
            set {
                this.bLOBField = value;
                this.RaisePropertyChanged("BLOB");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class ScanPersistenceExportResponseBLOB : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string internetMediaTypeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string internetMediaType {
            get {
                return this.internetMediaTypeField;
            }
            set {
                this.internetMediaTypeField = value;
                this.RaisePropertyChanged("internetMediaType");
            }
        }
        
        private byte[] valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public byte[] Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged("Value");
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
    
    public partial class PersistenceListResponse {
        
        private PersistenceListResponseEntry[] entryField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Entry", Order=0)]
        public PersistenceListResponseEntry[] Entry {
            get {
                return this.entryField;
            }
            set {
                this.entryField = value;
                this.RaisePropertyChanged("Entry");
            }
        }
        
        private PersistenceListResponseSpace spaceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PersistenceListResponseSpace Space {
            get {
                return this.spaceField;
            }
            set {
                this.spaceField = value;
                this.RaisePropertyChanged("Space");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class PersistenceListResponseSpace : object, System.ComponentModel.INotifyPropertyChanged {
        
        private float totalUsedBytesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float TotalUsedBytes {
            get {
                return this.totalUsedBytesField;
            }
            set {
                this.totalUsedBytesField = value;
                this.RaisePropertyChanged("TotalUsedBytes");
            }
        }
        
        private float totalAvailableBytesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float TotalAvailableBytes {
            get {
                return this.totalAvailableBytesField;
            }
            set {
                this.totalAvailableBytesField = value;
                this.RaisePropertyChanged("TotalAvailableBytes");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class PersistenceListResponseEntry : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string fileNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
                this.RaisePropertyChanged("fileName");
            }
        }
        
        private string folderNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string folderName {
            get {
                return this.folderNameField;
            }
            set {
                this.folderNameField = value;
                this.RaisePropertyChanged("folderName");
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
    
    public partial class TunerFactorySettingsType {
        
        private TunerFactorySettingsTypeInterleavedScanLag interleavedScanLagField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TunerFactorySettingsTypeInterleavedScanLag InterleavedScanLag {
            get {
                return this.interleavedScanLagField;
            }
            set {
                this.interleavedScanLagField = value;
                this.RaisePropertyChanged("InterleavedScanLag");
            }
        }
        
        private TunerFactorySettingsTypeLaserOperationTemperatures laserOperationTemperaturesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TunerFactorySettingsTypeLaserOperationTemperatures LaserOperationTemperatures {
            get {
                return this.laserOperationTemperaturesField;
            }
            set {
                this.laserOperationTemperaturesField = value;
                this.RaisePropertyChanged("LaserOperationTemperatures");
            }
        }
        
        private TunerFactorySettingsTypeLaserWaveNumberRanges laserWaveNumberRangesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public TunerFactorySettingsTypeLaserWaveNumberRanges LaserWaveNumberRanges {
            get {
                return this.laserWaveNumberRangesField;
            }
            set {
                this.laserWaveNumberRangesField = value;
                this.RaisePropertyChanged("LaserWaveNumberRanges");
            }
        }
        
        private TunerFactorySettingsTypeLaserPumpingVoltageBounds laserPumpingVoltageBoundsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public TunerFactorySettingsTypeLaserPumpingVoltageBounds LaserPumpingVoltageBounds {
            get {
                return this.laserPumpingVoltageBoundsField;
            }
            set {
                this.laserPumpingVoltageBoundsField = value;
                this.RaisePropertyChanged("LaserPumpingVoltageBounds");
            }
        }
        
        private TunerFactorySettingsTypePumpingVoltage[] laserVariablePumpingVoltageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LaserVariablePumpingVoltage", Order=4)]
        public TunerFactorySettingsTypePumpingVoltage[] LaserVariablePumpingVoltage {
            get {
                return this.laserVariablePumpingVoltageField;
            }
            set {
                this.laserVariablePumpingVoltageField = value;
                this.RaisePropertyChanged("LaserVariablePumpingVoltage");
            }
        }
        
        private double laserMaximumPumpingCurrentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public double LaserMaximumPumpingCurrent {
            get {
                return this.laserMaximumPumpingCurrentField;
            }
            set {
                this.laserMaximumPumpingCurrentField = value;
                this.RaisePropertyChanged("LaserMaximumPumpingCurrent");
            }
        }
        
        private bool laserMaximumPumpingCurrentSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LaserMaximumPumpingCurrentSpecified {
            get {
                return this.laserMaximumPumpingCurrentSpecifiedField;
            }
            set {
                this.laserMaximumPumpingCurrentSpecifiedField = value;
                this.RaisePropertyChanged("LaserMaximumPumpingCurrentSpecified");
            }
        }
        
        private string laserVoltageSettleTimeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string LaserVoltageSettleTime {
            get {
                return this.laserVoltageSettleTimeField;
            }
            set {
                this.laserVoltageSettleTimeField = value;
                this.RaisePropertyChanged("LaserVoltageSettleTime");
            }
        }
        
        private TunerFactorySettingsTypeMirrorMovementRange mirrorMovementRangeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public TunerFactorySettingsTypeMirrorMovementRange MirrorMovementRange {
            get {
                return this.mirrorMovementRangeField;
            }
            set {
                this.mirrorMovementRangeField = value;
                this.RaisePropertyChanged("MirrorMovementRange");
            }
        }
        
        private double mirrorOperationFrequencyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public double MirrorOperationFrequency {
            get {
                return this.mirrorOperationFrequencyField;
            }
            set {
                this.mirrorOperationFrequencyField = value;
                this.RaisePropertyChanged("MirrorOperationFrequency");
            }
        }
        
        private bool mirrorOperationFrequencySpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MirrorOperationFrequencySpecified {
            get {
                return this.mirrorOperationFrequencySpecifiedField;
            }
            set {
                this.mirrorOperationFrequencySpecifiedField = value;
                this.RaisePropertyChanged("MirrorOperationFrequencySpecified");
            }
        }
        
        private double mirrorResonantFrequencyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public double MirrorResonantFrequency {
            get {
                return this.mirrorResonantFrequencyField;
            }
            set {
                this.mirrorResonantFrequencyField = value;
                this.RaisePropertyChanged("MirrorResonantFrequency");
            }
        }
        
        private bool mirrorResonantFrequencySpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MirrorResonantFrequencySpecified {
            get {
                return this.mirrorResonantFrequencySpecifiedField;
            }
            set {
                this.mirrorResonantFrequencySpecifiedField = value;
                this.RaisePropertyChanged("MirrorResonantFrequencySpecified");
            }
        }
        
        private string strongIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string StrongID {
            get {
                return this.strongIDField;
            }
            set {
                this.strongIDField = value;
                this.RaisePropertyChanged("StrongID");
            }
        }
        
        private double nominalGrooveSpacingField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public double NominalGrooveSpacing {
            get {
                return this.nominalGrooveSpacingField;
            }
            set {
                this.nominalGrooveSpacingField = value;
                this.RaisePropertyChanged("NominalGrooveSpacing");
            }
        }
        
        private bool nominalGrooveSpacingSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NominalGrooveSpacingSpecified {
            get {
                return this.nominalGrooveSpacingSpecifiedField;
            }
            set {
                this.nominalGrooveSpacingSpecifiedField = value;
                this.RaisePropertyChanged("NominalGrooveSpacingSpecified");
            }
        }
        
        private double nominalPhiNeutralAngleField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public double NominalPhiNeutralAngle {
            get {
                return this.nominalPhiNeutralAngleField;
            }
            set {
                this.nominalPhiNeutralAngleField = value;
                this.RaisePropertyChanged("NominalPhiNeutralAngle");
            }
        }
        
        private bool nominalPhiNeutralAngleSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NominalPhiNeutralAngleSpecified {
            get {
                return this.nominalPhiNeutralAngleSpecifiedField;
            }
            set {
                this.nominalPhiNeutralAngleSpecifiedField = value;
                this.RaisePropertyChanged("NominalPhiNeutralAngleSpecified");
            }
        }
        
        private PIDType tunerTECControlParametersField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public PIDType TunerTECControlParameters {
            get {
                return this.tunerTECControlParametersField;
            }
            set {
                this.tunerTECControlParametersField = value;
                this.RaisePropertyChanged("TunerTECControlParameters");
            }
        }
        
        private WaveNumberToMirrorDriveCalibrationTableTypeMap[] waveNumberToMirrorDriveCalibrationTableField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("WaveNumberToMirrorDriveCalibrationTable", Order=14)]
        public WaveNumberToMirrorDriveCalibrationTableTypeMap[] WaveNumberToMirrorDriveCalibrationTable {
            get {
                return this.waveNumberToMirrorDriveCalibrationTableField;
            }
            set {
                this.waveNumberToMirrorDriveCalibrationTableField = value;
                this.RaisePropertyChanged("WaveNumberToMirrorDriveCalibrationTable");
            }
        }
        
        private double tECCurrentUpperBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public double TECCurrentUpperBound {
            get {
                return this.tECCurrentUpperBoundField;
            }
            set {
                this.tECCurrentUpperBoundField = value;
                this.RaisePropertyChanged("TECCurrentUpperBound");
            }
        }
        
        private bool tECCurrentUpperBoundSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TECCurrentUpperBoundSpecified {
            get {
                return this.tECCurrentUpperBoundSpecifiedField;
            }
            set {
                this.tECCurrentUpperBoundSpecifiedField = value;
                this.RaisePropertyChanged("TECCurrentUpperBoundSpecified");
            }
        }
        
        private LineSlopeAndOffsetType mirrorCurrentToDriveVoltageRelationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public LineSlopeAndOffsetType MirrorCurrentToDriveVoltageRelation {
            get {
                return this.mirrorCurrentToDriveVoltageRelationField;
            }
            set {
                this.mirrorCurrentToDriveVoltageRelationField = value;
                this.RaisePropertyChanged("MirrorCurrentToDriveVoltageRelation");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class LineSlopeAndOffsetType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double slopeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double Slope {
            get {
                return this.slopeField;
            }
            set {
                this.slopeField = value;
                this.RaisePropertyChanged("Slope");
            }
        }
        
        private double yInterceptField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double YIntercept {
            get {
                return this.yInterceptField;
            }
            set {
                this.yInterceptField = value;
                this.RaisePropertyChanged("YIntercept");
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
    
    public partial class PIDType {
        
        private ushort pField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ushort P {
            get {
                return this.pField;
            }
            set {
                this.pField = value;
                this.RaisePropertyChanged("P");
            }
        }
        
        private ushort iField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ushort I {
            get {
                return this.iField;
            }
            set {
                this.iField = value;
                this.RaisePropertyChanged("I");
            }
        }
        
        private ushort dField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ushort D {
            get {
                return this.dField;
            }
            set {
                this.dField = value;
                this.RaisePropertyChanged("D");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class TunerFactorySettingsTypeMirrorMovementRange : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ushort lowerBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ushort lowerBound {
            get {
                return this.lowerBoundField;
            }
            set {
                this.lowerBoundField = value;
                this.RaisePropertyChanged("lowerBound");
            }
        }
        
        private ushort upperBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ushort upperBound {
            get {
                return this.upperBoundField;
            }
            set {
                this.upperBoundField = value;
                this.RaisePropertyChanged("upperBound");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class TunerFactorySettingsTypeLaserPumpingVoltageBounds : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double lowerBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double lowerBound {
            get {
                return this.lowerBoundField;
            }
            set {
                this.lowerBoundField = value;
                this.RaisePropertyChanged("lowerBound");
            }
        }
        
        private double upperBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double upperBound {
            get {
                return this.upperBoundField;
            }
            set {
                this.upperBoundField = value;
                this.RaisePropertyChanged("upperBound");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class TunerFactorySettingsTypeLaserWaveNumberRanges : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double lowerBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double lowerBound {
            get {
                return this.lowerBoundField;
            }
            set {
                this.lowerBoundField = value;
                this.RaisePropertyChanged("lowerBound");
            }
        }
        
        private double upperBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double upperBound {
            get {
                return this.upperBoundField;
            }
            set {
                this.upperBoundField = value;
                this.RaisePropertyChanged("upperBound");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class TunerFactorySettingsTypeLaserOperationTemperatures : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double lowerBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double lowerBound {
            get {
                return this.lowerBoundField;
            }
            set {
                this.lowerBoundField = value;
                this.RaisePropertyChanged("lowerBound");
            }
        }
        
        private double upperBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double upperBound {
            get {
                return this.upperBoundField;
            }
            set {
                this.upperBoundField = value;
                this.RaisePropertyChanged("upperBound");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class TunerFactorySettingsTypeInterleavedScanLag : object, System.ComponentModel.INotifyPropertyChanged {
        
        private TunerFactorySettingsTypeInterleavedScanLagAllowedRange allowedRangeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TunerFactorySettingsTypeInterleavedScanLagAllowedRange AllowedRange {
            get {
                return this.allowedRangeField;
            }
            set {
                this.allowedRangeField = value;
                this.RaisePropertyChanged("AllowedRange");
            }
        }
        
        private float defaultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public float Default {
            get {
                return this.defaultField;
            }
            set {
                this.defaultField = value;
                this.RaisePropertyChanged("Default");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class TunerFactorySettingsTypeInterleavedScanLagAllowedRange : object, System.ComponentModel.INotifyPropertyChanged {
        
        private float lowerBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public float lowerBound {
            get {
                return this.lowerBoundField;
            }
            set {
                this.lowerBoundField = value;
                this.RaisePropertyChanged("lowerBound");
            }
        }
        
        private float upperBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public float upperBound {
            get {
                return this.upperBoundField;
            }
            set {
                this.upperBoundField = value;
                this.RaisePropertyChanged("upperBound");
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
    
    public partial class GetCurrentOperationStatusResponseMajorOperationSweepScan {
        
        private double startField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
                this.RaisePropertyChanged("start");
            }
        }
        
        private bool startSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startSpecified {
            get {
                return this.startSpecifiedField;
            }
            set {
                this.startSpecifiedField = value;
                this.RaisePropertyChanged("startSpecified");
            }
        }
        
        private double endField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double end {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
                this.RaisePropertyChanged("end");
            }
        }
        
        private bool endSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endSpecified {
            get {
                return this.endSpecifiedField;
            }
            set {
                this.endSpecifiedField = value;
                this.RaisePropertyChanged("endSpecified");
            }
        }
        
        private double sweepRateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double sweepRate {
            get {
                return this.sweepRateField;
            }
            set {
                this.sweepRateField = value;
                this.RaisePropertyChanged("sweepRate");
            }
        }
        
        private bool sweepRateSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sweepRateSpecified {
            get {
                return this.sweepRateSpecifiedField;
            }
            set {
                this.sweepRateSpecifiedField = value;
                this.RaisePropertyChanged("sweepRateSpecified");
            }
        }
        
        private uint scansPerSpectrumField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint scansPerSpectrum {
            get {
                return this.scansPerSpectrumField;
            }
            set {
                this.scansPerSpectrumField = value;
                this.RaisePropertyChanged("scansPerSpectrum");
            }
        }
        
        private bool scansPerSpectrumSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scansPerSpectrumSpecified {
            get {
                return this.scansPerSpectrumSpecifiedField;
            }
            set {
                this.scansPerSpectrumSpecifiedField = value;
                this.RaisePropertyChanged("scansPerSpectrumSpecified");
            }
        }
    }
    
    public partial class GetCurrentOperationStatusResponseMajorOperationStepScan {
        
        private double startField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
                this.RaisePropertyChanged("start");
            }
        }
        
        private bool startSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startSpecified {
            get {
                return this.startSpecifiedField;
            }
            set {
                this.startSpecifiedField = value;
                this.RaisePropertyChanged("startSpecified");
            }
        }
        
        private double endField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double end {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
                this.RaisePropertyChanged("end");
            }
        }
        
        private bool endSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endSpecified {
            get {
                return this.endSpecifiedField;
            }
            set {
                this.endSpecifiedField = value;
                this.RaisePropertyChanged("endSpecified");
            }
        }
        
        private double deltaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double delta {
            get {
                return this.deltaField;
            }
            set {
                this.deltaField = value;
                this.RaisePropertyChanged("delta");
            }
        }
        
        private bool deltaSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaSpecified {
            get {
                return this.deltaSpecifiedField;
            }
            set {
                this.deltaSpecifiedField = value;
                this.RaisePropertyChanged("deltaSpecified");
            }
        }
        
        private uint scansPerSpectrumField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint scansPerSpectrum {
            get {
                return this.scansPerSpectrumField;
            }
            set {
                this.scansPerSpectrumField = value;
                this.RaisePropertyChanged("scansPerSpectrum");
            }
        }
        
        private bool scansPerSpectrumSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scansPerSpectrumSpecified {
            get {
                return this.scansPerSpectrumSpecifiedField;
            }
            set {
                this.scansPerSpectrumSpecifiedField = value;
                this.RaisePropertyChanged("scansPerSpectrumSpecified");
            }
        }
    }
    
    public partial class ScanPersistenceAdd {
        
        private VolumeIDType volumeField;
        
        /// <remarks/>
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
        
        private string folderField;
        
        /// <remarks/>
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
        
        private System.DateTime scanStartField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime ScanStart {
            get {
                return this.scanStartField;
            }
            set {
                this.scanStartField = value;
                this.RaisePropertyChanged("ScanStart");
            }
        }
        
        private System.DateTime scanEndField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime ScanEnd {
            get {
                return this.scanEndField;
            }
            set {
                this.scanEndField = value;
                this.RaisePropertyChanged("ScanEnd");
            }
        }
        
        private string scanLabelField;
        
        /// <remarks/>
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
        
        private ScanKindType scanKindField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public ScanKindType ScanKind {
            get {
                return this.scanKindField;
            }
            set {
                this.scanKindField = value;
                this.RaisePropertyChanged("ScanKind");
            }
        }
        
        private bool scanKindSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScanKindSpecified {
            get {
                return this.scanKindSpecifiedField;
            }
            set {
                this.scanKindSpecifiedField = value;
                this.RaisePropertyChanged("ScanKindSpecified");
            }
        }
        
        private SpectrumTypeMeasurement[] rawSpectrumField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RawSpectrum", Order=6)]
        public SpectrumTypeMeasurement[] RawSpectrum {
            get {
                return this.rawSpectrumField;
            }
            set {
                this.rawSpectrumField = value;
                this.RaisePropertyChanged("RawSpectrum");
            }
        }
        
        private PersistenceScanAuxDataTypeKeyValuePair[] auxDataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AuxData", Order=7)]
        public PersistenceScanAuxDataTypeKeyValuePair[] AuxData {
            get {
                return this.auxDataField;
            }
            set {
                this.auxDataField = value;
                this.RaisePropertyChanged("AuxData");
            }
        }
        
        private uint backgroundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public uint Background {
            get {
                return this.backgroundField;
            }
            set {
                this.backgroundField = value;
                this.RaisePropertyChanged("Background");
            }
        }
        
        private bool backgroundSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BackgroundSpecified {
            get {
                return this.backgroundSpecifiedField;
            }
            set {
                this.backgroundSpecifiedField = value;
                this.RaisePropertyChanged("BackgroundSpecified");
            }
        }
        
        private uint referenceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public uint Reference {
            get {
                return this.referenceField;
            }
            set {
                this.referenceField = value;
                this.RaisePropertyChanged("Reference");
            }
        }
        
        private bool referenceSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReferenceSpecified {
            get {
                return this.referenceSpecifiedField;
            }
            set {
                this.referenceSpecifiedField = value;
                this.RaisePropertyChanged("ReferenceSpecified");
            }
        }
    }
    
    public partial class PersistenceList {
        
        private VolumeIDType volumeField;
        
        /// <remarks/>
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
        
        private string folderField;
        
        /// <remarks/>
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
    }
    
    public partial class AppConfigurationTypeFeature {
        
        private string keyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
                this.RaisePropertyChanged("Key");
            }
        }
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged("Value");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class NetworkInterfaceConfigurationTypeStaticIPV4 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string iPAddressField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string IPAddress {
            get {
                return this.iPAddressField;
            }
            set {
                this.iPAddressField = value;
                this.RaisePropertyChanged("IPAddress");
            }
        }
        
        private string subnetMaskField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string SubnetMask {
            get {
                return this.subnetMaskField;
            }
            set {
                this.subnetMaskField = value;
                this.RaisePropertyChanged("SubnetMask");
            }
        }
        
        private string defaultGatewayField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string DefaultGateway {
            get {
                return this.defaultGatewayField;
            }
            set {
                this.defaultGatewayField = value;
                this.RaisePropertyChanged("DefaultGateway");
            }
        }
        
        private string dNSServerField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string DNSServer {
            get {
                return this.dNSServerField;
            }
            set {
                this.dNSServerField = value;
                this.RaisePropertyChanged("DNSServer");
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
    
    public partial class ScanPersistenceClear {
        
        private VolumeIDType volumeField;
        
        /// <remarks/>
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
        
        private string folderField;
        
        /// <remarks/>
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
        
        private uint lowerBound_ScanIDField;
        
        /// <remarks/>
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
        
        private bool lowerBound_ScanIDSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LowerBound_ScanIDSpecified {
            get {
                return this.lowerBound_ScanIDSpecifiedField;
            }
            set {
                this.lowerBound_ScanIDSpecifiedField = value;
                this.RaisePropertyChanged("LowerBound_ScanIDSpecified");
            }
        }
        
        private uint upperBound_ScanIDField;
        
        /// <remarks/>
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
        
        private bool upperBound_ScanIDSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpperBound_ScanIDSpecified {
            get {
                return this.upperBound_ScanIDSpecifiedField;
            }
            set {
                this.upperBound_ScanIDSpecifiedField = value;
                this.RaisePropertyChanged("UpperBound_ScanIDSpecified");
            }
        }
    }
    
    public partial class GetCurrentOperationStatusResponseMajorOperationStepTune {
        
        private double startField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
                this.RaisePropertyChanged("start");
            }
        }
        
        private bool startSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startSpecified {
            get {
                return this.startSpecifiedField;
            }
            set {
                this.startSpecifiedField = value;
                this.RaisePropertyChanged("startSpecified");
            }
        }
        
        private double endField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double end {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
                this.RaisePropertyChanged("end");
            }
        }
        
        private bool endSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endSpecified {
            get {
                return this.endSpecifiedField;
            }
            set {
                this.endSpecifiedField = value;
                this.RaisePropertyChanged("endSpecified");
            }
        }
        
        private double deltaField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double delta {
            get {
                return this.deltaField;
            }
            set {
                this.deltaField = value;
                this.RaisePropertyChanged("delta");
            }
        }
        
        private bool deltaSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deltaSpecified {
            get {
                return this.deltaSpecifiedField;
            }
            set {
                this.deltaSpecifiedField = value;
                this.RaisePropertyChanged("deltaSpecified");
            }
        }
        
        private StepTransitionControlModeType stepControlModeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public StepTransitionControlModeType stepControlMode {
            get {
                return this.stepControlModeField;
            }
            set {
                this.stepControlModeField = value;
                this.RaisePropertyChanged("stepControlMode");
            }
        }
        
        private bool stepControlModeSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stepControlModeSpecified {
            get {
                return this.stepControlModeSpecifiedField;
            }
            set {
                this.stepControlModeSpecifiedField = value;
                this.RaisePropertyChanged("stepControlModeSpecified");
            }
        }
    }
    
    public partial class PersistenceGet {
        
        private VolumeIDType volumeField;
        
        /// <remarks/>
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
        
        private string folderField;
        
        /// <remarks/>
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
        
        private string fileField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string File {
            get {
                return this.fileField;
            }
            set {
                this.fileField = value;
                this.RaisePropertyChanged("File");
            }
        }
        
        private TransferEncodingType transferEncodingField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public TransferEncodingType TransferEncoding {
            get {
                return this.transferEncodingField;
            }
            set {
                this.transferEncodingField = value;
                this.RaisePropertyChanged("TransferEncoding");
            }
        }
    }
    
    public partial class ScanPersistenceExport {
        
        private VolumeIDType volumeField;
        
        /// <remarks/>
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
        
        private string folderField;
        
        /// <remarks/>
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
        
        private string[] omitAuxKeysField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OmitAuxKeys", Order=2)]
        public string[] OmitAuxKeys {
            get {
                return this.omitAuxKeysField;
            }
            set {
                this.omitAuxKeysField = value;
                this.RaisePropertyChanged("OmitAuxKeys");
            }
        }
        
        private string[] preferredAuxKeysField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PreferredAuxKeys", Order=3)]
        public string[] PreferredAuxKeys {
            get {
                return this.preferredAuxKeysField;
            }
            set {
                this.preferredAuxKeysField = value;
                this.RaisePropertyChanged("PreferredAuxKeys");
            }
        }
        
        private string requestedContentTypeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string RequestedContentType {
            get {
                return this.requestedContentTypeField;
            }
            set {
                this.requestedContentTypeField = value;
                this.RaisePropertyChanged("RequestedContentType");
            }
        }
        
        private uint lowerBound_ScanIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public uint LowerBound_ScanID {
            get {
                return this.lowerBound_ScanIDField;
            }
            set {
                this.lowerBound_ScanIDField = value;
                this.RaisePropertyChanged("LowerBound_ScanID");
            }
        }
        
        private bool lowerBound_ScanIDSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LowerBound_ScanIDSpecified {
            get {
                return this.lowerBound_ScanIDSpecifiedField;
            }
            set {
                this.lowerBound_ScanIDSpecifiedField = value;
                this.RaisePropertyChanged("LowerBound_ScanIDSpecified");
            }
        }
        
        private uint upperBound_ScanIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public uint UpperBound_ScanID {
            get {
                return this.upperBound_ScanIDField;
            }
            set {
                this.upperBound_ScanIDField = value;
                this.RaisePropertyChanged("UpperBound_ScanID");
            }
        }
        
        private bool upperBound_ScanIDSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpperBound_ScanIDSpecified {
            get {
                return this.upperBound_ScanIDSpecifiedField;
            }
            set {
                this.upperBound_ScanIDSpecifiedField = value;
                this.RaisePropertyChanged("UpperBound_ScanIDSpecified");
            }
        }
    }
    
    public partial class VersionInfoType {
        
        private string aCUFPGASoftwareVersionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ACUFPGASoftwareVersion {
            get {
                return this.aCUFPGASoftwareVersionField;
            }
            set {
                this.aCUFPGASoftwareVersionField = value;
                this.RaisePropertyChanged("ACUFPGASoftwareVersion");
            }
        }
        
        private string iXROTORControllerSoftwareVersionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string IXROTORControllerSoftwareVersion {
            get {
                return this.iXROTORControllerSoftwareVersionField;
            }
            set {
                this.iXROTORControllerSoftwareVersionField = value;
                this.RaisePropertyChanged("IXROTORControllerSoftwareVersion");
            }
        }
        
        private string cCUFPGASoftwareVersionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CCUFPGASoftwareVersion {
            get {
                return this.cCUFPGASoftwareVersionField;
            }
            set {
                this.cCUFPGASoftwareVersionField = value;
                this.RaisePropertyChanged("CCUFPGASoftwareVersion");
            }
        }
        
        private string factorySerialNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string FactorySerialNumber {
            get {
                return this.factorySerialNumberField;
            }
            set {
                this.factorySerialNumberField = value;
                this.RaisePropertyChanged("FactorySerialNumber");
            }
        }
        
        private string modelNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ModelName {
            get {
                return this.modelNameField;
            }
            set {
                this.modelNameField = value;
                this.RaisePropertyChanged("ModelName");
            }
        }
        
        private string modelNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string ModelNumber {
            get {
                return this.modelNumberField;
            }
            set {
                this.modelNumberField = value;
                this.RaisePropertyChanged("ModelNumber");
            }
        }
        
        private string oSSoftwareVersionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string OSSoftwareVersion {
            get {
                return this.oSSoftwareVersionField;
            }
            set {
                this.oSSoftwareVersionField = value;
                this.RaisePropertyChanged("OSSoftwareVersion");
            }
        }
    }
    
    public partial class NetworkAdapaterStatusType {
        
        private string interfaceNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string InterfaceName {
            get {
                return this.interfaceNameField;
            }
            set {
                this.interfaceNameField = value;
                this.RaisePropertyChanged("InterfaceName");
            }
        }
        
        private string interfaceTypeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string InterfaceType {
            get {
                return this.interfaceTypeField;
            }
            set {
                this.interfaceTypeField = value;
                this.RaisePropertyChanged("InterfaceType");
            }
        }
        
        private string networkConfigurationInterfaceIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string NetworkConfigurationInterfaceID {
            get {
                return this.networkConfigurationInterfaceIDField;
            }
            set {
                this.networkConfigurationInterfaceIDField = value;
                this.RaisePropertyChanged("NetworkConfigurationInterfaceID");
            }
        }
        
        private string mACAddressField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string MACAddress {
            get {
                return this.mACAddressField;
            }
            set {
                this.mACAddressField = value;
                this.RaisePropertyChanged("MACAddress");
            }
        }
        
        private string[] iPAddressField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IPAddress", Order=4)]
        public string[] IPAddress {
            get {
                return this.iPAddressField;
            }
            set {
                this.iPAddressField = value;
                this.RaisePropertyChanged("IPAddress");
            }
        }
        
        private string subnetMaskField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string SubnetMask {
            get {
                return this.subnetMaskField;
            }
            set {
                this.subnetMaskField = value;
                this.RaisePropertyChanged("SubnetMask");
            }
        }
        
        private string defaultGatewayField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string DefaultGateway {
            get {
                return this.defaultGatewayField;
            }
            set {
                this.defaultGatewayField = value;
                this.RaisePropertyChanged("DefaultGateway");
            }
        }
        
        private string[] flagsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Flags", Order=7)]
        public string[] Flags {
            get {
                return this.flagsField;
            }
            set {
                this.flagsField = value;
                this.RaisePropertyChanged("Flags");
            }
        }
    }
    
    public partial class ScanPersistenceGetAuxScanData {
        
        private VolumeIDType volumeField;
        
        /// <remarks/>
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
        
        private string folderField;
        
        /// <remarks/>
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
        
        private uint[] scanIDField;
        
        /// <remarks/>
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
        
        private string[] scanKeysField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ScanKeys", Order=3)]
        public string[] ScanKeys {
            get {
                return this.scanKeysField;
            }
            set {
                this.scanKeysField = value;
                this.RaisePropertyChanged("ScanKeys");
            }
        }
    }
    
    public partial class SetToggleSwitchState {
        
        private ToggleSwitchType whichField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ToggleSwitchType Which {
            get {
                return this.whichField;
            }
            set {
                this.whichField = value;
                this.RaisePropertyChanged("Which");
            }
        }
        
        private ToggleStateType stateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ToggleStateType State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
                this.RaisePropertyChanged("State");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class GetCurrentOperationStatusResponseMajorOperationSoftwareUpdate : object, System.ComponentModel.INotifyPropertyChanged {
        
        private bool mayAutomaticallyRebootField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool mayAutomaticallyReboot {
            get {
                return this.mayAutomaticallyRebootField;
            }
            set {
                this.mayAutomaticallyRebootField = value;
                this.RaisePropertyChanged("mayAutomaticallyReboot");
            }
        }
        
        private bool mayAutomaticallyRebootSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mayAutomaticallyRebootSpecified {
            get {
                return this.mayAutomaticallyRebootSpecifiedField;
            }
            set {
                this.mayAutomaticallyRebootSpecifiedField = value;
                this.RaisePropertyChanged("mayAutomaticallyRebootSpecified");
            }
        }
        
        private bool mayShutdownAndRequireUserPowerOnField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool mayShutdownAndRequireUserPowerOn {
            get {
                return this.mayShutdownAndRequireUserPowerOnField;
            }
            set {
                this.mayShutdownAndRequireUserPowerOnField = value;
                this.RaisePropertyChanged("mayShutdownAndRequireUserPowerOn");
            }
        }
        
        private bool mayShutdownAndRequireUserPowerOnSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mayShutdownAndRequireUserPowerOnSpecified {
            get {
                return this.mayShutdownAndRequireUserPowerOnSpecifiedField;
            }
            set {
                this.mayShutdownAndRequireUserPowerOnSpecifiedField = value;
                this.RaisePropertyChanged("mayShutdownAndRequireUserPowerOnSpecified");
            }
        }
        
        private GetCurrentOperationStatusResponseMajorOperationSoftwareUpdateUpdateStageDetails updateStageDetailsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public GetCurrentOperationStatusResponseMajorOperationSoftwareUpdateUpdateStageDetails updateStageDetails {
            get {
                return this.updateStageDetailsField;
            }
            set {
                this.updateStageDetailsField = value;
                this.RaisePropertyChanged("updateStageDetails");
            }
        }
        
        private bool updateStageDetailsSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool updateStageDetailsSpecified {
            get {
                return this.updateStageDetailsSpecifiedField;
            }
            set {
                this.updateStageDetailsSpecifiedField = value;
                this.RaisePropertyChanged("updateStageDetailsSpecified");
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
    
    public partial class GetCurrentOperationStatusResponseMajorOperationSweepTune {
        
        private double startField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
                this.RaisePropertyChanged("start");
            }
        }
        
        private bool startSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startSpecified {
            get {
                return this.startSpecifiedField;
            }
            set {
                this.startSpecifiedField = value;
                this.RaisePropertyChanged("startSpecified");
            }
        }
        
        private double endField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double end {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
                this.RaisePropertyChanged("end");
            }
        }
        
        private bool endSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endSpecified {
            get {
                return this.endSpecifiedField;
            }
            set {
                this.endSpecifiedField = value;
                this.RaisePropertyChanged("endSpecified");
            }
        }
        
        private double sweepRateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double sweepRate {
            get {
                return this.sweepRateField;
            }
            set {
                this.sweepRateField = value;
                this.RaisePropertyChanged("sweepRate");
            }
        }
        
        private bool sweepRateSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sweepRateSpecified {
            get {
                return this.sweepRateSpecifiedField;
            }
            set {
                this.sweepRateSpecifiedField = value;
                this.RaisePropertyChanged("sweepRateSpecified");
            }
        }
        
        private uint iterationNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint iterationNumber {
            get {
                return this.iterationNumberField;
            }
            set {
                this.iterationNumberField = value;
                this.RaisePropertyChanged("iterationNumber");
            }
        }
        
        private bool iterationNumberSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool iterationNumberSpecified {
            get {
                return this.iterationNumberSpecifiedField;
            }
            set {
                this.iterationNumberSpecifiedField = value;
                this.RaisePropertyChanged("iterationNumberSpecified");
            }
        }
        
        private uint requestedIterationCountField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint requestedIterationCount {
            get {
                return this.requestedIterationCountField;
            }
            set {
                this.requestedIterationCountField = value;
                this.RaisePropertyChanged("requestedIterationCount");
            }
        }
        
        private bool requestedIterationCountSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool requestedIterationCountSpecified {
            get {
                return this.requestedIterationCountSpecifiedField;
            }
            set {
                this.requestedIterationCountSpecifiedField = value;
                this.RaisePropertyChanged("requestedIterationCountSpecified");
            }
        }
    }
    
    public partial class GetToggleSwitchState {
        
        private ToggleSwitchType whichField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ToggleSwitchType Which {
            get {
                return this.whichField;
            }
            set {
                this.whichField = value;
                this.RaisePropertyChanged("Which");
            }
        }
    }
    
    public partial class FactorySettingsTypeSwitchAndValue {
        
        private ToggleSwitchType switchField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ToggleSwitchType Switch {
            get {
                return this.switchField;
            }
            set {
                this.switchField = value;
                this.RaisePropertyChanged("Switch");
            }
        }
        
        private ToggleStateType initialValueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ToggleStateType InitialValue {
            get {
                return this.initialValueField;
            }
            set {
                this.initialValueField = value;
                this.RaisePropertyChanged("InitialValue");
            }
        }
    }
    
    public partial class GetCurrentOperationStatusResponse {
        
        private System.DateTime majorOperationStartedAtField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime MajorOperationStartedAt {
            get {
                return this.majorOperationStartedAtField;
            }
            set {
                this.majorOperationStartedAtField = value;
                this.RaisePropertyChanged("MajorOperationStartedAt");
            }
        }
        
        private bool majorOperationStartedAtSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MajorOperationStartedAtSpecified {
            get {
                return this.majorOperationStartedAtSpecifiedField;
            }
            set {
                this.majorOperationStartedAtSpecifiedField = value;
                this.RaisePropertyChanged("MajorOperationStartedAtSpecified");
            }
        }
        
        private bool wAVEControlledTuneFrequencyModeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool WAVEControlledTuneFrequencyMode {
            get {
                return this.wAVEControlledTuneFrequencyModeField;
            }
            set {
                this.wAVEControlledTuneFrequencyModeField = value;
                this.RaisePropertyChanged("WAVEControlledTuneFrequencyMode");
            }
        }
        
        private bool wAVEControlledTuneFrequencyModeSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WAVEControlledTuneFrequencyModeSpecified {
            get {
                return this.wAVEControlledTuneFrequencyModeSpecifiedField;
            }
            set {
                this.wAVEControlledTuneFrequencyModeSpecifiedField = value;
                this.RaisePropertyChanged("WAVEControlledTuneFrequencyModeSpecified");
            }
        }
        
        private bool waitingForThermalsInOperationalRangeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool WaitingForThermalsInOperationalRange {
            get {
                return this.waitingForThermalsInOperationalRangeField;
            }
            set {
                this.waitingForThermalsInOperationalRangeField = value;
                this.RaisePropertyChanged("WaitingForThermalsInOperationalRange");
            }
        }
        
        private bool waitingForThermalsInOperationalRangeSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WaitingForThermalsInOperationalRangeSpecified {
            get {
                return this.waitingForThermalsInOperationalRangeSpecifiedField;
            }
            set {
                this.waitingForThermalsInOperationalRangeSpecifiedField = value;
                this.RaisePropertyChanged("WaitingForThermalsInOperationalRangeSpecified");
            }
        }
        
        private bool waitingLaserPulse_TRIG_INField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool WaitingLaserPulse_TRIG_IN {
            get {
                return this.waitingLaserPulse_TRIG_INField;
            }
            set {
                this.waitingLaserPulse_TRIG_INField = value;
                this.RaisePropertyChanged("WaitingLaserPulse_TRIG_IN");
            }
        }
        
        private bool waitingLaserPulse_TRIG_INSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WaitingLaserPulse_TRIG_INSpecified {
            get {
                return this.waitingLaserPulse_TRIG_INSpecifiedField;
            }
            set {
                this.waitingLaserPulse_TRIG_INSpecifiedField = value;
                this.RaisePropertyChanged("WaitingLaserPulse_TRIG_INSpecified");
            }
        }
        
        private bool waitingLaserWaveNumber_WAVE_INField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool WaitingLaserWaveNumber_WAVE_IN {
            get {
                return this.waitingLaserWaveNumber_WAVE_INField;
            }
            set {
                this.waitingLaserWaveNumber_WAVE_INField = value;
                this.RaisePropertyChanged("WaitingLaserWaveNumber_WAVE_IN");
            }
        }
        
        private bool waitingLaserWaveNumber_WAVE_INSpecifiedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WaitingLaserWaveNumber_WAVE_INSpecified {
            get {
                return this.waitingLaserWaveNumber_WAVE_INSpecifiedField;
            }
            set {
                this.waitingLaserWaveNumber_WAVE_INSpecifiedField = value;
                this.RaisePropertyChanged("WaitingLaserWaveNumber_WAVE_INSpecified");
            }
        }
        
        private bool thermalControlUnitsEnabledField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool ThermalControlUnitsEnabled {
            get {
                return this.thermalControlUnitsEnabledField;
            }
            set {
                this.thermalControlUnitsEnabledField = value;
                this.RaisePropertyChanged("ThermalControlUnitsEnabled");
            }
        }
        
        private GetCurrentOperationStatusResponseActiveConnections activeConnectionsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public GetCurrentOperationStatusResponseActiveConnections ActiveConnections {
            get {
                return this.activeConnectionsField;
            }
            set {
                this.activeConnectionsField = value;
                this.RaisePropertyChanged("ActiveConnections");
            }
        }
        
        private GetCurrentOperationStatusResponseLocked lockedField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public GetCurrentOperationStatusResponseLocked Locked {
            get {
                return this.lockedField;
            }
            set {
                this.lockedField = value;
                this.RaisePropertyChanged("Locked");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class GetCurrentOperationStatusResponseLocked : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string[] lockerIPAddressField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LockerIPAddress", Order=0)]
        public string[] LockerIPAddress {
            get {
                return this.lockerIPAddressField;
            }
            set {
                this.lockerIPAddressField = value;
                this.RaisePropertyChanged("LockerIPAddress");
            }
        }
        
        private string reasonField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
                this.RaisePropertyChanged("Reason");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
    public partial class GetCurrentOperationStatusResponseActiveConnections : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint hTTPConnectionsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint HTTPConnections {
            get {
                return this.hTTPConnectionsField;
            }
            set {
                this.hTTPConnectionsField = value;
                this.RaisePropertyChanged("HTTPConnections");
            }
        }
        
        private string[] distinctSourceAddressesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DistinctSourceAddresses", Order=1)]
        public string[] DistinctSourceAddresses {
            get {
                return this.distinctSourceAddressesField;
            }
            set {
                this.distinctSourceAddressesField = value;
                this.RaisePropertyChanged("DistinctSourceAddresses");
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
    
    public partial class ReadSensorsResponse {
        
        private SensorDataType sensorsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public SensorDataType Sensors {
            get {
                return this.sensorsField;
            }
            set {
                this.sensorsField = value;
                this.RaisePropertyChanged("Sensors");
            }
        }
    }
    
    public partial class GetCurrentOperationStatusResponseMajorOperationDelay {
        
        private string durationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
                this.RaisePropertyChanged("duration");
            }
        }
    }
    
    public partial class ScanPersistenceAdvance {
        
        private VolumeIDType volumeField;
        
        /// <remarks/>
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
        
        private string folderField;
        
        /// <remarks/>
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
        
        private uint[] scanIDField;
        
        /// <remarks/>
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
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
                this.RaisePropertyChanged("Item");
            }
        }
    }
    
    public partial class GetCurrentOperationStatusResponseMajorOperationMoveTune {
        
        private double[] targetField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("target", Order=0)]
        public double[] target {
            get {
                return this.targetField;
            }
            set {
                this.targetField = value;
                this.RaisePropertyChanged("target");
            }
        }
    }
    
    public partial class ScanPersistenceGetFolderSummary {
        
        private VolumeIDType volumeField;
        
        /// <remarks/>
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
        
        private string folderField;
        
        /// <remarks/>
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
    }
    
    public partial class FactorySettingsTypeTuner {
        
        private uint tunerField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint Tuner {
            get {
                return this.tunerField;
            }
            set {
                this.tunerField = value;
                this.RaisePropertyChanged("Tuner");
            }
        }
    }
    
    public partial class AppConfigurationTypeLocalService {
        
        private string systemDServiceFileTemplateField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SystemDServiceFileTemplate {
            get {
                return this.systemDServiceFileTemplateField;
            }
            set {
                this.systemDServiceFileTemplateField = value;
                this.RaisePropertyChanged("SystemDServiceFileTemplate");
            }
        }
        
        private ushort wSPortNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ushort WSPortNumber {
            get {
                return this.wSPortNumberField;
            }
            set {
                this.wSPortNumberField = value;
                this.RaisePropertyChanged("WSPortNumber");
            }
        }
    }
    
    public partial class FactorySettingsTypeOpticsTemperatureRange {
        
        private double lowerBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double lowerBound {
            get {
                return this.lowerBoundField;
            }
            set {
                this.lowerBoundField = value;
                this.RaisePropertyChanged("lowerBound");
            }
        }
        
        private double upperBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double upperBound {
            get {
                return this.upperBoundField;
            }
            set {
                this.upperBoundField = value;
                this.RaisePropertyChanged("upperBound");
            }
        }
    }
    
    public partial class FactorySettingsTypeSampleDelayRange {
        
        private string lowerBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string lowerBound {
            get {
                return this.lowerBoundField;
            }
            set {
                this.lowerBoundField = value;
                this.RaisePropertyChanged("lowerBound");
            }
        }
        
        private string upperBoundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string upperBound {
            get {
                return this.upperBoundField;
            }
            set {
                this.upperBoundField = value;
                this.RaisePropertyChanged("upperBound");
            }
        }
    }
    
}
