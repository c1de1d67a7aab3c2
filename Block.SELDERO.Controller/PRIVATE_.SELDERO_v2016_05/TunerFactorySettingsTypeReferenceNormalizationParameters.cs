namespace PRIVATE_.SELDERO_v2016_05 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public partial class TunerFactorySettingsTypeReferenceNormalizationParameters : object, System.ComponentModel.INotifyPropertyChanged {
        private double scanningSpeedField;
        private uint startPositionField;
        private uint stopPositionField;
        private uint numberOfSamplesField;
        private double laserTemperatureField;
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double ScanningSpeed {
            get {
                return this.scanningSpeedField;
            }
            set {
                this.scanningSpeedField = value;
                this.RaisePropertyChanged("ScanningSpeed");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public uint StartPosition {
            get {
                return this.startPositionField;
            }
            set {
                this.startPositionField = value;
                this.RaisePropertyChanged("StartPosition");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public uint StopPosition {
            get {
                return this.stopPositionField;
            }
            set {
                this.stopPositionField = value;
                this.RaisePropertyChanged("StopPosition");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public uint NumberOfSamples {
            get {
                return this.numberOfSamplesField;
            }
            set {
                this.numberOfSamplesField = value;
                this.RaisePropertyChanged("NumberOfSamples");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public double LaserTemperature {
            get {
                return this.laserTemperatureField;
            }
            set {
                this.laserTemperatureField = value;
                this.RaisePropertyChanged("LaserTemperature");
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
}
