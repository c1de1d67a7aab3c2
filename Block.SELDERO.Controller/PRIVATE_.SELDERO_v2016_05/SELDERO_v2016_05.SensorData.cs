namespace PRIVATE_.SELDERO_v2016_05 {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class SensorDataType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double detectorTemperatureField;
        
        private bool detectorTemperatureFieldSpecified;
        
        private double opticsTemperatureField;
        
        private bool opticsTemperatureFieldSpecified;
        
        private double systemTemperatureField;
        
        private bool systemTemperatureFieldSpecified;
        
        private double electricalBoardTemperatureField;
        
        private bool electricalBoardTemperatureFieldSpecified;
        
        private double systemHumidityField;
        
        private bool systemHumidityFieldSpecified;
        
        private SensorDataTypeTemperature[] laserTemperatureField;
        
        private SensorDataTypeCurrent[] laserCurrentField;
        
        private SensorDataTypeVoltage[] laserVoltageField;
        
        private SensorDataTypeTemperature1[] mirrorTemperatureField;
        
        private SensorDataTypeAccelerometer accelerometerField;
        
        private uint activeLaserField;
        
        private bool activeLaserFieldSpecified;
        
        private double activeLaserWaveNumberField;
        
        private bool activeLaserWaveNumberFieldSpecified;
        
        private double laserFiringRecentWaveNumberField;
        
        private bool laserFiringRecentWaveNumberFieldSpecified;
        
        private double rangeFinderField;
        
        private bool rangeFinderFieldSpecified;
        
        private TECPowerConsumptionStatsTypeTunerTECCurrent[] tECPowerConsumptionStatsField;
        
        private double externalPressure1Field;
        
        private bool externalPressure1FieldSpecified;
        
        private double externalPressure2Field;
        
        private bool externalPressure2FieldSpecified;
        
        private double externalPressure3Field;
        
        private bool externalPressure3FieldSpecified;
        
        private double externalPressure4Field;
        
        private bool externalPressure4FieldSpecified;
        
        private double externalTemperature1Field;
        
        private bool externalTemperature1FieldSpecified;
        
        private double externalTemperature2Field;
        
        private bool externalTemperature2FieldSpecified;
        
        private double externalTemperature3Field;
        
        private bool externalTemperature3FieldSpecified;
        
        private double externalTemperature4Field;
        
        private bool externalTemperature4FieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double DetectorTemperature {
            get {
                return this.detectorTemperatureField;
            }
            set {
                this.detectorTemperatureField = value;
                this.RaisePropertyChanged("DetectorTemperature");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DetectorTemperatureSpecified {
            get {
                return this.detectorTemperatureFieldSpecified;
            }
            set {
                this.detectorTemperatureFieldSpecified = value;
                this.RaisePropertyChanged("DetectorTemperatureSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double OpticsTemperature {
            get {
                return this.opticsTemperatureField;
            }
            set {
                this.opticsTemperatureField = value;
                this.RaisePropertyChanged("OpticsTemperature");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OpticsTemperatureSpecified {
            get {
                return this.opticsTemperatureFieldSpecified;
            }
            set {
                this.opticsTemperatureFieldSpecified = value;
                this.RaisePropertyChanged("OpticsTemperatureSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public double SystemTemperature {
            get {
                return this.systemTemperatureField;
            }
            set {
                this.systemTemperatureField = value;
                this.RaisePropertyChanged("SystemTemperature");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SystemTemperatureSpecified {
            get {
                return this.systemTemperatureFieldSpecified;
            }
            set {
                this.systemTemperatureFieldSpecified = value;
                this.RaisePropertyChanged("SystemTemperatureSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public double ElectricalBoardTemperature {
            get {
                return this.electricalBoardTemperatureField;
            }
            set {
                this.electricalBoardTemperatureField = value;
                this.RaisePropertyChanged("ElectricalBoardTemperature");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ElectricalBoardTemperatureSpecified {
            get {
                return this.electricalBoardTemperatureFieldSpecified;
            }
            set {
                this.electricalBoardTemperatureFieldSpecified = value;
                this.RaisePropertyChanged("ElectricalBoardTemperatureSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public double SystemHumidity {
            get {
                return this.systemHumidityField;
            }
            set {
                this.systemHumidityField = value;
                this.RaisePropertyChanged("SystemHumidity");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SystemHumiditySpecified {
            get {
                return this.systemHumidityFieldSpecified;
            }
            set {
                this.systemHumidityFieldSpecified = value;
                this.RaisePropertyChanged("SystemHumiditySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Temperature", IsNullable=false)]
        public SensorDataTypeTemperature[] LaserTemperature {
            get {
                return this.laserTemperatureField;
            }
            set {
                this.laserTemperatureField = value;
                this.RaisePropertyChanged("LaserTemperature");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=6)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Current", IsNullable=false)]
        public SensorDataTypeCurrent[] LaserCurrent {
            get {
                return this.laserCurrentField;
            }
            set {
                this.laserCurrentField = value;
                this.RaisePropertyChanged("LaserCurrent");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Voltage", IsNullable=false)]
        public SensorDataTypeVoltage[] LaserVoltage {
            get {
                return this.laserVoltageField;
            }
            set {
                this.laserVoltageField = value;
                this.RaisePropertyChanged("LaserVoltage");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=8)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Temperature", IsNullable=false)]
        public SensorDataTypeTemperature1[] MirrorTemperature {
            get {
                return this.mirrorTemperatureField;
            }
            set {
                this.mirrorTemperatureField = value;
                this.RaisePropertyChanged("MirrorTemperature");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public SensorDataTypeAccelerometer Accelerometer {
            get {
                return this.accelerometerField;
            }
            set {
                this.accelerometerField = value;
                this.RaisePropertyChanged("Accelerometer");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public uint ActiveLaser {
            get {
                return this.activeLaserField;
            }
            set {
                this.activeLaserField = value;
                this.RaisePropertyChanged("ActiveLaser");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActiveLaserSpecified {
            get {
                return this.activeLaserFieldSpecified;
            }
            set {
                this.activeLaserFieldSpecified = value;
                this.RaisePropertyChanged("ActiveLaserSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public double ActiveLaserWaveNumber {
            get {
                return this.activeLaserWaveNumberField;
            }
            set {
                this.activeLaserWaveNumberField = value;
                this.RaisePropertyChanged("ActiveLaserWaveNumber");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActiveLaserWaveNumberSpecified {
            get {
                return this.activeLaserWaveNumberFieldSpecified;
            }
            set {
                this.activeLaserWaveNumberFieldSpecified = value;
                this.RaisePropertyChanged("ActiveLaserWaveNumberSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public double LaserFiringRecentWaveNumber {
            get {
                return this.laserFiringRecentWaveNumberField;
            }
            set {
                this.laserFiringRecentWaveNumberField = value;
                this.RaisePropertyChanged("LaserFiringRecentWaveNumber");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LaserFiringRecentWaveNumberSpecified {
            get {
                return this.laserFiringRecentWaveNumberFieldSpecified;
            }
            set {
                this.laserFiringRecentWaveNumberFieldSpecified = value;
                this.RaisePropertyChanged("LaserFiringRecentWaveNumberSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public double RangeFinder {
            get {
                return this.rangeFinderField;
            }
            set {
                this.rangeFinderField = value;
                this.RaisePropertyChanged("RangeFinder");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RangeFinderSpecified {
            get {
                return this.rangeFinderFieldSpecified;
            }
            set {
                this.rangeFinderFieldSpecified = value;
                this.RaisePropertyChanged("RangeFinderSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=14)]
        [System.Xml.Serialization.XmlArrayItemAttribute("TunerTECCurrent", IsNullable=false)]
        public TECPowerConsumptionStatsTypeTunerTECCurrent[] TECPowerConsumptionStats {
            get {
                return this.tECPowerConsumptionStatsField;
            }
            set {
                this.tECPowerConsumptionStatsField = value;
                this.RaisePropertyChanged("TECPowerConsumptionStats");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public double ExternalPressure1 {
            get {
                return this.externalPressure1Field;
            }
            set {
                this.externalPressure1Field = value;
                this.RaisePropertyChanged("ExternalPressure1");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExternalPressure1Specified {
            get {
                return this.externalPressure1FieldSpecified;
            }
            set {
                this.externalPressure1FieldSpecified = value;
                this.RaisePropertyChanged("ExternalPressure1Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public double ExternalPressure2 {
            get {
                return this.externalPressure2Field;
            }
            set {
                this.externalPressure2Field = value;
                this.RaisePropertyChanged("ExternalPressure2");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExternalPressure2Specified {
            get {
                return this.externalPressure2FieldSpecified;
            }
            set {
                this.externalPressure2FieldSpecified = value;
                this.RaisePropertyChanged("ExternalPressure2Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public double ExternalPressure3 {
            get {
                return this.externalPressure3Field;
            }
            set {
                this.externalPressure3Field = value;
                this.RaisePropertyChanged("ExternalPressure3");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExternalPressure3Specified {
            get {
                return this.externalPressure3FieldSpecified;
            }
            set {
                this.externalPressure3FieldSpecified = value;
                this.RaisePropertyChanged("ExternalPressure3Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public double ExternalPressure4 {
            get {
                return this.externalPressure4Field;
            }
            set {
                this.externalPressure4Field = value;
                this.RaisePropertyChanged("ExternalPressure4");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExternalPressure4Specified {
            get {
                return this.externalPressure4FieldSpecified;
            }
            set {
                this.externalPressure4FieldSpecified = value;
                this.RaisePropertyChanged("ExternalPressure4Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public double ExternalTemperature1 {
            get {
                return this.externalTemperature1Field;
            }
            set {
                this.externalTemperature1Field = value;
                this.RaisePropertyChanged("ExternalTemperature1");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExternalTemperature1Specified {
            get {
                return this.externalTemperature1FieldSpecified;
            }
            set {
                this.externalTemperature1FieldSpecified = value;
                this.RaisePropertyChanged("ExternalTemperature1Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public double ExternalTemperature2 {
            get {
                return this.externalTemperature2Field;
            }
            set {
                this.externalTemperature2Field = value;
                this.RaisePropertyChanged("ExternalTemperature2");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExternalTemperature2Specified {
            get {
                return this.externalTemperature2FieldSpecified;
            }
            set {
                this.externalTemperature2FieldSpecified = value;
                this.RaisePropertyChanged("ExternalTemperature2Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public double ExternalTemperature3 {
            get {
                return this.externalTemperature3Field;
            }
            set {
                this.externalTemperature3Field = value;
                this.RaisePropertyChanged("ExternalTemperature3");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExternalTemperature3Specified {
            get {
                return this.externalTemperature3FieldSpecified;
            }
            set {
                this.externalTemperature3FieldSpecified = value;
                this.RaisePropertyChanged("ExternalTemperature3Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public double ExternalTemperature4 {
            get {
                return this.externalTemperature4Field;
            }
            set {
                this.externalTemperature4Field = value;
                this.RaisePropertyChanged("ExternalTemperature4");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExternalTemperature4Specified {
            get {
                return this.externalTemperature4FieldSpecified;
            }
            set {
                this.externalTemperature4FieldSpecified = value;
                this.RaisePropertyChanged("ExternalTemperature4Specified");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class SensorDataTypeTemperature : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint tunerField;
        
        private double valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint Tuner {
            get {
                return this.tunerField;
            }
            set {
                this.tunerField = value;
                this.RaisePropertyChanged("Tuner");
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class SensorDataTypeCurrent : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint tunerField;
        
        private double valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint Tuner {
            get {
                return this.tunerField;
            }
            set {
                this.tunerField = value;
                this.RaisePropertyChanged("Tuner");
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class SensorDataTypeVoltage : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint tunerField;
        
        private double valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint Tuner {
            get {
                return this.tunerField;
            }
            set {
                this.tunerField = value;
                this.RaisePropertyChanged("Tuner");
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class SensorDataTypeTemperature1 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint tunerField;
        
        private double valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint Tuner {
            get {
                return this.tunerField;
            }
            set {
                this.tunerField = value;
                this.RaisePropertyChanged("Tuner");
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class SensorDataTypeAccelerometer : object, System.ComponentModel.INotifyPropertyChanged {
        
        private double angularVelocityXField;
        
        private double angularVelocityYField;
        
        private double angularVelocityZField;
        
        private double accelerationXField;
        
        private double accelerationYField;
        
        private double accelerationZField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public double AngularVelocityX {
            get {
                return this.angularVelocityXField;
            }
            set {
                this.angularVelocityXField = value;
                this.RaisePropertyChanged("AngularVelocityX");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public double AngularVelocityY {
            get {
                return this.angularVelocityYField;
            }
            set {
                this.angularVelocityYField = value;
                this.RaisePropertyChanged("AngularVelocityY");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public double AngularVelocityZ {
            get {
                return this.angularVelocityZField;
            }
            set {
                this.angularVelocityZField = value;
                this.RaisePropertyChanged("AngularVelocityZ");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public double AccelerationX {
            get {
                return this.accelerationXField;
            }
            set {
                this.accelerationXField = value;
                this.RaisePropertyChanged("AccelerationX");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public double AccelerationY {
            get {
                return this.accelerationYField;
            }
            set {
                this.accelerationYField = value;
                this.RaisePropertyChanged("AccelerationY");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public double AccelerationZ {
            get {
                return this.accelerationZField;
            }
            set {
                this.accelerationZField = value;
                this.RaisePropertyChanged("AccelerationZ");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class TECPowerConsumptionStatsTypeTunerTECCurrent : object, System.ComponentModel.INotifyPropertyChanged {
        
        private uint tunerField;
        
        private double valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public uint Tuner {
            get {
                return this.tunerField;
            }
            set {
                this.tunerField = value;
                this.RaisePropertyChanged("Tuner");
            }
        }
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class SensorRequestReadType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private object[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("All", typeof(SensorRequestReadTypeAll), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("Sensor", typeof(SensorRequestReadTypeSensor), Order=0)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
                this.RaisePropertyChanged("Items");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class SensorRequestReadTypeAll : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string staleDataToleranceField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="duration")]
        public string staleDataTolerance {
            get {
                return this.staleDataToleranceField;
            }
            set {
                this.staleDataToleranceField = value;
                this.RaisePropertyChanged("staleDataTolerance");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class SensorRequestReadTypeSensor : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string staleDataToleranceField;
        
        private SensorDataKind valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="duration")]
        public string staleDataTolerance {
            get {
                return this.staleDataToleranceField;
            }
            set {
                this.staleDataToleranceField = value;
                this.RaisePropertyChanged("staleDataTolerance");
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public SensorDataKind Value {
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
}

namespace PRIVATE_.SELDERO_v2016_05 {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO-App/")]
    public class AppConfigurationType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private AppConfigurationTypeLocalService localServiceField;
        
        private string installationRootField;
        
        private string hTMLRootField;
        
        private bool enabledField;
        
        private bool enabledFieldSpecified;
        
        private AppConfigurationTypeFeature[] featuresField;
        
        private string appShortNameField;
        
        private string appDisplayNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AppConfigurationTypeLocalService LocalService {
            get {
                return this.localServiceField;
            }
            set {
                this.localServiceField = value;
                this.RaisePropertyChanged("LocalService");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string InstallationRoot {
            get {
                return this.installationRootField;
            }
            set {
                this.installationRootField = value;
                this.RaisePropertyChanged("InstallationRoot");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string HTMLRoot {
            get {
                return this.hTMLRootField;
            }
            set {
                this.hTMLRootField = value;
                this.RaisePropertyChanged("HTMLRoot");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
                this.RaisePropertyChanged("Enabled");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EnabledSpecified {
            get {
                return this.enabledFieldSpecified;
            }
            set {
                this.enabledFieldSpecified = value;
                this.RaisePropertyChanged("EnabledSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Feature", IsNullable=false)]
        public AppConfigurationTypeFeature[] Features {
            get {
                return this.featuresField;
            }
            set {
                this.featuresField = value;
                this.RaisePropertyChanged("Features");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="NCName", Order=5)]
        public string AppShortName {
            get {
                return this.appShortNameField;
            }
            set {
                this.appShortNameField = value;
                this.RaisePropertyChanged("AppShortName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string AppDisplayName {
            get {
                return this.appDisplayNameField;
            }
            set {
                this.appDisplayNameField = value;
                this.RaisePropertyChanged("AppDisplayName");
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
