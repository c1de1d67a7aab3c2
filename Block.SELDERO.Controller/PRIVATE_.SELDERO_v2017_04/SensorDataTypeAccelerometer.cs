namespace PRIVATE_.SELDERO_v2017_04 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2046.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2017-04/SELDERO/")]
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
}
