namespace PRIVATE_.SELDERO_v2016_05 {
    using System.ComponentModel;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class ACUPeek : object, System.ComponentModel.INotifyPropertyChanged {
        
        private ACURegisterNameType registerNameField;
        
        private uint repeatCountField;

        public ACUPeek() {
            this.repeatCountField = ((uint)(1));
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ACURegisterNameType RegisterName {
            get {
                return this.registerNameField;
            }
            set {
                this.registerNameField = value;
                this.RaisePropertyChanged("RegisterName");
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "1")]
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public uint RepeatCount {
            get {
                return this.repeatCountField;
            }
            set {
                this.repeatCountField = value;
                this.RaisePropertyChanged("RepeatCount");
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
