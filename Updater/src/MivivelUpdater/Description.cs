namespace Updater.MivivelUpdater {
    using Updater = global::Updater;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18060")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:Mivivel")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class News : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string titelField;
        
        private string contentField;
        
        private string bildField;
        
        private string hTMLField;
        
        public string Titel {
            get {
                return this.titelField;
            }
            set {
                this.titelField = value;
                this.RaisePropertyChanged("Titel");
            }
        }
        
        public string Content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
                this.RaisePropertyChanged("Content");
            }
        }
        
        public string Bild {
            get {
                return this.bildField;
            }
            set {
                this.bildField = value;
                this.RaisePropertyChanged("Bild");
            }
        }
        
        public string HTML {
            get {
                return this.hTMLField;
            }
            set {
                this.hTMLField = value;
                this.RaisePropertyChanged("HTML");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18060")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:Mivivel")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class Produkt : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string produktnummerField;
        
        private string produktgruppeField;
        
        private string netzwerklizenzenField;
        
        private string programmnameField;
        
        private string downloadnameField;
        
        private string versionsnummerField;
        
        private string infotextField;
        
        private bool deutschField;
        
        private string dateinameField;
        
        private string downloadlinkField;
        
        private string filesizeField;
        
        private string testzeitraumRestField;
        
        private string datumField;
        
        private string[] gUIDSField;
        
        private string fehlermeldungField;
        
        private string fehlercodeField;
        
        public string Produktnummer {
            get {
                return this.produktnummerField;
            }
            set {
                this.produktnummerField = value;
                this.RaisePropertyChanged("Produktnummer");
            }
        }
        
        public string Produktgruppe {
            get {
                return this.produktgruppeField;
            }
            set {
                this.produktgruppeField = value;
                this.RaisePropertyChanged("Produktgruppe");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string Netzwerklizenzen {
            get {
                return this.netzwerklizenzenField;
            }
            set {
                this.netzwerklizenzenField = value;
                this.RaisePropertyChanged("Netzwerklizenzen");
            }
        }
        
        public string Programmname {
            get {
                return this.programmnameField;
            }
            set {
                this.programmnameField = value;
                this.RaisePropertyChanged("Programmname");
            }
        }
        
        public string Downloadname {
            get {
                return this.downloadnameField;
            }
            set {
                this.downloadnameField = value;
                this.RaisePropertyChanged("Downloadname");
            }
        }
        
        public string Versionsnummer {
            get {
                return this.versionsnummerField;
            }
            set {
                this.versionsnummerField = value;
                this.RaisePropertyChanged("Versionsnummer");
            }
        }
        
        public string Infotext {
            get {
                return this.infotextField;
            }
            set {
                this.infotextField = value;
                this.RaisePropertyChanged("Infotext");
            }
        }
        
        public bool Deutsch {
            get {
                return this.deutschField;
            }
            set {
                this.deutschField = value;
                this.RaisePropertyChanged("Deutsch");
            }
        }
        
        public string Dateiname {
            get {
                return this.dateinameField;
            }
            set {
                this.dateinameField = value;
                this.RaisePropertyChanged("Dateiname");
            }
        }
        
        public string Downloadlink {
            get {
                return this.downloadlinkField;
            }
            set {
                this.downloadlinkField = value;
                this.RaisePropertyChanged("Downloadlink");
            }
        }
        
        public string Filesize {
            get {
                return this.filesizeField;
            }
            set {
                this.filesizeField = value;
                this.RaisePropertyChanged("Filesize");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string TestzeitraumRest {
            get {
                return this.testzeitraumRestField;
            }
            set {
                this.testzeitraumRestField = value;
                this.RaisePropertyChanged("TestzeitraumRest");
            }
        }
        
        public string Datum {
            get {
                return this.datumField;
            }
            set {
                this.datumField = value;
                this.RaisePropertyChanged("Datum");
            }
        }
        
        public string[] GUIDS {
            get {
                return this.gUIDSField;
            }
            set {
                this.gUIDSField = value;
                this.RaisePropertyChanged("GUIDS");
            }
        }
        
        public string Fehlermeldung {
            get {
                return this.fehlermeldungField;
            }
            set {
                this.fehlermeldungField = value;
                this.RaisePropertyChanged("Fehlermeldung");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string Fehlercode {
            get {
                return this.fehlercodeField;
            }
            set {
                this.fehlercodeField = value;
                this.RaisePropertyChanged("Fehlercode");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class MivivelPortTypeClient : System.ServiceModel.ClientBase<Updater.MivivelUpdater.MivivelPortType>, Updater.MivivelUpdater.MivivelPortType {
        
        public MivivelPortTypeClient() {
        }
        
        public MivivelPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MivivelPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MivivelPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MivivelPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Updater.MivivelUpdater.getKundeResponse Updater.MivivelUpdater.MivivelPortType.getKunde(Updater.MivivelUpdater.getKundeRequest request) {
            return base.Channel.getKunde(request);
        }
        
        public Updater.MivivelUpdater.Person getKunde(string kundennummer, string lang) {
            Updater.MivivelUpdater.getKundeRequest inValue = new Updater.MivivelUpdater.getKundeRequest();
            inValue.kundennummer = kundennummer;
            inValue.lang = lang;
            Updater.MivivelUpdater.getKundeResponse retVal = ((Updater.MivivelUpdater.MivivelPortType)(this)).getKunde(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Updater.MivivelUpdater.getClientResponse Updater.MivivelUpdater.MivivelPortType.getClient(Updater.MivivelUpdater.getClientRequest request) {
            return base.Channel.getClient(request);
        }
        
        public string getClient() {
            Updater.MivivelUpdater.getClientRequest inValue = new Updater.MivivelUpdater.getClientRequest();
            Updater.MivivelUpdater.getClientResponse retVal = ((Updater.MivivelUpdater.MivivelPortType)(this)).getClient(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Updater.MivivelUpdater.getProductsResponse Updater.MivivelUpdater.MivivelPortType.getProducts(Updater.MivivelUpdater.getProductsRequest request) {
            return base.Channel.getProducts(request);
        }
        
        public Updater.MivivelUpdater.Produkt[] getProducts(string kundennummer, string lang) {
            Updater.MivivelUpdater.getProductsRequest inValue = new Updater.MivivelUpdater.getProductsRequest();
            inValue.kundennummer = kundennummer;
            inValue.lang = lang;
            Updater.MivivelUpdater.getProductsResponse retVal = ((Updater.MivivelUpdater.MivivelPortType)(this)).getProducts(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Updater.MivivelUpdater.getDownloadsByProductIdResponse Updater.MivivelUpdater.MivivelPortType.getDownloadsByProductId(Updater.MivivelUpdater.getDownloadsByProductIdRequest request) {
            return base.Channel.getDownloadsByProductId(request);
        }
        
        public Updater.MivivelUpdater.Produkt[] getDownloadsByProductId(string kundennummer, string GUID, string productid, string lang, string currentversion) {
            Updater.MivivelUpdater.getDownloadsByProductIdRequest inValue = new Updater.MivivelUpdater.getDownloadsByProductIdRequest();
            inValue.kundennummer = kundennummer;
            inValue.GUID = GUID;
            inValue.productid = productid;
            inValue.lang = lang;
            inValue.currentversion = currentversion;
            Updater.MivivelUpdater.getDownloadsByProductIdResponse retVal = ((Updater.MivivelUpdater.MivivelPortType)(this)).getDownloadsByProductId(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Updater.MivivelUpdater.getNewsResponse Updater.MivivelUpdater.MivivelPortType.getNews(Updater.MivivelUpdater.getNewsRequest request) {
            return base.Channel.getNews(request);
        }
        
        public Updater.MivivelUpdater.News[] getNews(string count) {
            Updater.MivivelUpdater.getNewsRequest inValue = new Updater.MivivelUpdater.getNewsRequest();
            inValue.count = count;
            Updater.MivivelUpdater.getNewsResponse retVal = ((Updater.MivivelUpdater.MivivelPortType)(this)).getNews(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Updater.MivivelUpdater.getCounterResponse Updater.MivivelUpdater.MivivelPortType.getCounter(Updater.MivivelUpdater.getCounterRequest request) {
            return base.Channel.getCounter(request);
        }
        
        public Updater.MivivelUpdater.BingArray getCounter(string kundennummer, string key, string productid, string lang) {
            Updater.MivivelUpdater.getCounterRequest inValue = new Updater.MivivelUpdater.getCounterRequest();
            inValue.kundennummer = kundennummer;
            inValue.key = key;
            inValue.productid = productid;
            inValue.lang = lang;
            Updater.MivivelUpdater.getCounterResponse retVal = ((Updater.MivivelUpdater.MivivelPortType)(this)).getCounter(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Updater.MivivelUpdater.incCounterResponse Updater.MivivelUpdater.MivivelPortType.incCounter(Updater.MivivelUpdater.incCounterRequest request) {
            return base.Channel.incCounter(request);
        }
        
        public Updater.MivivelUpdater.BingArray incCounter(string kundennummer, string key, string productid, string lang) {
            Updater.MivivelUpdater.incCounterRequest inValue = new Updater.MivivelUpdater.incCounterRequest();
            inValue.kundennummer = kundennummer;
            inValue.key = key;
            inValue.productid = productid;
            inValue.lang = lang;
            Updater.MivivelUpdater.incCounterResponse retVal = ((Updater.MivivelUpdater.MivivelPortType)(this)).incCounter(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Updater.MivivelUpdater.getErrorTextResponse Updater.MivivelUpdater.MivivelPortType.getErrorText(Updater.MivivelUpdater.getErrorTextRequest request) {
            return base.Channel.getErrorText(request);
        }
        
        public string getErrorText(string e, string lang) {
            Updater.MivivelUpdater.getErrorTextRequest inValue = new Updater.MivivelUpdater.getErrorTextRequest();
            inValue.e = e;
            inValue.lang = lang;
            Updater.MivivelUpdater.getErrorTextResponse retVal = ((Updater.MivivelUpdater.MivivelPortType)(this)).getErrorText(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Updater.MivivelUpdater.sendMailResponse Updater.MivivelUpdater.MivivelPortType.sendMail(Updater.MivivelUpdater.sendMailRequest request) {
            return base.Channel.sendMail(request);
        }
        
        public string sendMail(string kundennummer, string lang, string productid) {
            Updater.MivivelUpdater.sendMailRequest inValue = new Updater.MivivelUpdater.sendMailRequest();
            inValue.kundennummer = kundennummer;
            inValue.lang = lang;
            inValue.productid = productid;
            Updater.MivivelUpdater.sendMailResponse retVal = ((Updater.MivivelUpdater.MivivelPortType)(this)).sendMail(inValue);
            return retVal.@return;
        }
    }
}
