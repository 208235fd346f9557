namespace DataEntity {
    [System.Runtime.Serialization.DataContractAttribute(Name="AdvertisementType", Namespace="http://schemas.datacontract.org/2004/07/DataEntity")]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "3.0.0.0")]
    public enum AdvertisementType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Picture = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Video = 1,
    }
}
