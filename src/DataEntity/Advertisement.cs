namespace DataEntity {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Advertisement", Namespace="http://schemas.datacontract.org/2004/07/DataEntity")]
    public partial class Advertisement : object, System.Runtime.Serialization.IExtensibleDataObject {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int AdvertisementIdField;
        
        private string AdvertisementNameField;
        
        private string AdvertisementURIField;
        
        private System.DateTime BeginDateField;
        
        private string CustomerURIField;
        
        private System.DateTime EndDateField;
        
        private DataEntity.AdvertisementType TypeField;
        
        private int WeightField;
        
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AdvertisementId {
            get {
                return this.AdvertisementIdField;
            }
            set {
                this.AdvertisementIdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AdvertisementName {
            get {
                return this.AdvertisementNameField;
            }
            set {
                this.AdvertisementNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AdvertisementURI {
            get {
                return this.AdvertisementURIField;
            }
            set {
                this.AdvertisementURIField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime BeginDate {
            get {
                return this.BeginDateField;
            }
            set {
                this.BeginDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerURI {
            get {
                return this.CustomerURIField;
            }
            set {
                this.CustomerURIField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EndDate {
            get {
                return this.EndDateField;
            }
            set {
                this.EndDateField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DataEntity.AdvertisementType Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Weight {
            get {
                return this.WeightField;
            }
            set {
                this.WeightField = value;
            }
        }
    }
}
