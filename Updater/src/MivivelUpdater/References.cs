namespace Updater.MivivelUpdater {
    using Updater = global::Updater;
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18060")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:Mivivel")]
    public class Person : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string nameField;
        
        private string idField;
        
        private string fehlermeldungField;
        
        private string fehlercodeField;
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("name");
            }
        }
        
        /// <remarks/>
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("id");
            }
        }
        
        /// <remarks/>
        public string Fehlermeldung {
            get {
                return this.fehlermeldungField;
            }
            set {
                this.fehlermeldungField = value;
                this.RaisePropertyChanged("Fehlermeldung");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    public partial class Produkt : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string produkt_nameField;
        
        private string produktbeschreibungField;
        
        private string produktbildfileField;
        
        private string filenameField;
        
        private string pathField;
        
        private string ersatzproduktnummerField;
        
        private string ersatzproduktversionField;
        
        private string zusatzproduktnummerField;
        
        private string zusatzproduktversionField;
        
        private string serverpathField;
        
        private string versionField;
        
        private string produktnummer_legacyField;
        
        /// <remarks/>
        public string Produkt_name {
            get {
                return this.produkt_nameField;
            }
            set {
                this.produkt_nameField = value;
                this.RaisePropertyChanged("Produkt_name");
            }
        }
        
        /// <remarks/>
        public string Produktbeschreibung {
            get {
                return this.produktbeschreibungField;
            }
            set {
                this.produktbeschreibungField = value;
                this.RaisePropertyChanged("Produktbeschreibung");
            }
        }
        
        /// <remarks/>
        public string Produktbildfile {
            get {
                return this.produktbildfileField;
            }
            set {
                this.produktbildfileField = value;
                this.RaisePropertyChanged("Produktbildfile");
            }
        }
        
        /// <remarks/>
        public string Filename {
            get {
                return this.filenameField;
            }
            set {
                this.filenameField = value;
                this.RaisePropertyChanged("Filename");
            }
        }
        
        /// <remarks/>
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
                this.RaisePropertyChanged("Path");
            }
        }
        
        /// <remarks/>
        public string Ersatzproduktnummer {
            get {
                return this.ersatzproduktnummerField;
            }
            set {
                this.ersatzproduktnummerField = value;
                this.RaisePropertyChanged("Ersatzproduktnummer");
            }
        }
        
        /// <remarks/>
        public string Ersatzproduktversion {
            get {
                return this.ersatzproduktversionField;
            }
            set {
                this.ersatzproduktversionField = value;
                this.RaisePropertyChanged("Ersatzproduktversion");
            }
        }
        
        /// <remarks/>
        public string Zusatzproduktnummer {
            get {
                return this.zusatzproduktnummerField;
            }
            set {
                this.zusatzproduktnummerField = value;
                this.RaisePropertyChanged("Zusatzproduktnummer");
            }
        }
        
        /// <remarks/>
        public string Zusatzproduktversion {
            get {
                return this.zusatzproduktversionField;
            }
            set {
                this.zusatzproduktversionField = value;
                this.RaisePropertyChanged("Zusatzproduktversion");
            }
        }
        
        /// <remarks/>
        public string Serverpath {
            get {
                return this.serverpathField;
            }
            set {
                this.serverpathField = value;
                this.RaisePropertyChanged("Serverpath");
            }
        }
        
        /// <remarks/>
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
                this.RaisePropertyChanged("Version");
            }
        }
        
        /// <remarks/>
        public string Produktnummer_legacy {
            get {
                return this.produktnummer_legacyField;
            }
            set {
                this.produktnummer_legacyField = value;
                this.RaisePropertyChanged("Produktnummer_legacy");
            }
        }
        
    }
    
    public partial class News : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string _idField;
        
        private string _betreffField;
        
        private string _nachrichtField;
        
        private string _datetimeField;
        
        private string _expireDatetimeField;
        
        private string _fehlermeldungField;
        
        private string _fehlercodeField;
        
        /// <remarks/>
        public string _id {
            get {
                return this._idField;
            }
            set {
                this._idField = value;
                this.RaisePropertyChanged("_id");
            }
        }
        
        /// <remarks/>
        public string _betreff {
            get {
                return this._betreffField;
            }
            set {
                this._betreffField = value;
                this.RaisePropertyChanged("_betreff");
            }
        }
        
        /// <remarks/>
        public string _nachricht {
            get {
                return this._nachrichtField;
            }
            set {
                this._nachrichtField = value;
                this.RaisePropertyChanged("_nachricht");
            }
        }
        
        /// <remarks/>
        public string _datetime {
            get {
                return this._datetimeField;
            }
            set {
                this._datetimeField = value;
                this.RaisePropertyChanged("_datetime");
            }
        }
        
        /// <remarks/>
        public string expireDatetime {
            get {
                return this._expireDatetimeField;
            }
            set {
                this._expireDatetimeField = value;
                this.RaisePropertyChanged("expireDatetime");
            }
        }
        
        /// <remarks/>
        public string Fehlermeldung {
            get {
                return this._fehlermeldungField;
            }
            set {
                this._fehlermeldungField = value;
                this.RaisePropertyChanged("Fehlermeldung");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string Fehlercode {
            get {
                return this._fehlercodeField;
            }
            set {
                this._fehlercodeField = value;
                this.RaisePropertyChanged("Fehlercode");
            }
        }
        
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18060")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:Mivivel")]
    public class BingArray : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int restField;
        
        private string fehlermeldungField;
        
        private string fehlercodeField;
        
        /// <remarks/>
        public int Rest {
            get {
                return this.restField;
            }
            set {
                this.restField = value;
                this.RaisePropertyChanged("Rest");
            }
        }
        
        /// <remarks/>
        public string Fehlermeldung {
            get {
                return this.fehlermeldungField;
            }
            set {
                this.fehlermeldungField = value;
                this.RaisePropertyChanged("Fehlermeldung");
            }
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getKunde", WrapperNamespace="Mivivel", IsWrapped=true)]
    public class getKundeRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string kundennummer;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string lang;
        
        public getKundeRequest() {
        }
        
        public getKundeRequest(string kundennummer, string lang) {
            this.kundennummer = kundennummer;
            this.lang = lang;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getKundeResponse", WrapperNamespace="Mivivel", IsWrapped=true)]
    public class getKundeResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public Person @return;
        
        public getKundeResponse() {
        }
        
        public getKundeResponse(Person @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getClient", WrapperNamespace="Mivivel", IsWrapped=true)]
    public class getClientRequest {
        
        public getClientRequest() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getClientResponse", WrapperNamespace="Mivivel", IsWrapped=true)]
    public class getClientResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string @return;
        
        public getClientResponse() {
        }
        
        public getClientResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getProducts", WrapperNamespace="Mivivel", IsWrapped=true)]
    public class getProductsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string kundennummer;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string lang;
        
        public getProductsRequest() {
        }
        
        public getProductsRequest(string kundennummer, string lang) {
            this.kundennummer = kundennummer;
            this.lang = lang;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getProductsResponse", WrapperNamespace="Mivivel", IsWrapped=true)]
    public class getProductsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public Produkt[] @return;
        
        public getProductsResponse() {
        }
        
        public getProductsResponse(Produkt[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getDownloadsByProductId", WrapperNamespace="Mivivel", IsWrapped=true)]
    public class getDownloadsByProductIdRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string kundennummer;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string GUID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string productid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public string lang;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=4)]
        public string currentversion;
        
        public getDownloadsByProductIdRequest() {
        }
        
        public getDownloadsByProductIdRequest(string kundennummer, string GUID, string productid, string lang, string currentversion) {
            this.kundennummer = kundennummer;
            this.GUID = GUID;
            this.productid = productid;
            this.lang = lang;
            this.currentversion = currentversion;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getDownloadsByProductIdResponse", WrapperNamespace="Mivivel", IsWrapped=true)]
    public class getDownloadsByProductIdResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public Produkt[] @return;
        
        public getDownloadsByProductIdResponse() {
        }
        
        public getDownloadsByProductIdResponse(Produkt[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getNews", WrapperNamespace="Mivivel", IsWrapped=true)]
    public class getNewsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string count;
        
        public getNewsRequest() {
        }
        
        public getNewsRequest(string count) {
            this.count = count;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getNewsResponse", WrapperNamespace="Mivivel", IsWrapped=true)]
    public class getNewsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public News[] @return;
        
        public getNewsResponse() {
        }
        
        public getNewsResponse(News[] @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCounter", WrapperNamespace="Mivivel", IsWrapped=true)]
    public class getCounterRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string kundennummer;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string key;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string productid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public string lang;
        
        public getCounterRequest() {
        }
        
        public getCounterRequest(string kundennummer, string key, string productid, string lang) {
            this.kundennummer = kundennummer;
            this.key = key;
            this.productid = productid;
            this.lang = lang;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getCounterResponse", WrapperNamespace="Mivivel", IsWrapped=true)]
    public class getCounterResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public BingArray @return;
        
        public getCounterResponse() {
        }
        
        public getCounterResponse(BingArray @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="incCounter", WrapperNamespace="Mivivel", IsWrapped=true)]
    public class incCounterRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string kundennummer;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string key;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public string productid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public string lang;
        
        public incCounterRequest() {
        }
        
        public incCounterRequest(string kundennummer, string key, string productid, string lang) {
            this.kundennummer = kundennummer;
            this.key = key;
            this.productid = productid;
            this.lang = lang;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="incCounterResponse", WrapperNamespace="Mivivel", IsWrapped=true)]
    public class incCounterResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public BingArray @return;
        
        public incCounterResponse() {
        }
        
        public incCounterResponse(BingArray @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getErrorText", WrapperNamespace="Mivivel", IsWrapped=true)]
    public class getErrorTextRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string e;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string lang;
        
        public getErrorTextRequest() {
        }
        
        public getErrorTextRequest(string e, string lang) {
            this.e = e;
            this.lang = lang;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="getErrorTextResponse", WrapperNamespace="Mivivel", IsWrapped=true)]
    public class getErrorTextResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string @return;
        
        public getErrorTextResponse() {
        }
        
        public getErrorTextResponse(string @return) {
            this.@return = @return;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendMail", WrapperNamespace="Mivivel", IsWrapped=true)]
    public class sendMailRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string kundennummer;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string lang;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string productid;
        
        public sendMailRequest() {
        }
        
        public sendMailRequest(string kundennummer, string lang, string productid) {
            this.kundennummer = kundennummer;
            this.lang = lang;
            this.productid = productid;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="sendMailResponse", WrapperNamespace="Mivivel", IsWrapped=true)]
    public class sendMailResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string @return;
        
        public sendMailResponse() {
        }
        
        public sendMailResponse(string @return) {
            this.@return = @return;
        }
    }
}
