namespace PRIVATE_.SELDERO_v2016_05 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.soltetia.com/Schemas/2016-05/SELDERO/")]
    public class UpdateAppConfiguration : object, System.ComponentModel.INotifyPropertyChanged {
        
        private AppConfigurationType appField;
        
        private byte[] tarFileField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public AppConfigurationType App {
            get {
                return this.appField;
            }
            set {
                this.appField = value;
                this.RaisePropertyChanged("App");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=1)]
        public byte[] TarFile {
            get {
                return this.tarFileField;
            }
            set {
                this.tarFileField = value;
                this.RaisePropertyChanged("TarFile");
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
