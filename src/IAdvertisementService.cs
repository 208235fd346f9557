[System.ServiceModel.ServiceContract(ConfigurationName = "IAdvertisementService")]
[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "3.0.0.0")]
public interface IAdvertisementService {
    [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IAdvertisementService/DownloadAdvertisement", ReplyAction = "http://tempuri.org/IAdvertisementService/DownloadAdvertisementResponse")]
    DataEntity.Advertisement[] DownloadAdvertisement(System.DateTime lastAccessDate);
    [System.ServiceModel.OperationContract(Action = "http://tempuri.org/IAdvertisementService/DownloadAdvertisementDeleted", ReplyAction = "http://tempuri.org/IAdvertisementService/DownloadAdvertisementDeletedResponse")]
    int[] DownloadAdvertisementDeleted(System.DateTime lastAccessDate);
}
