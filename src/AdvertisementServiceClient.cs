using System;
using System.ServiceModel;


[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class AdvertisementServiceClient : System.ServiceModel.ClientBase<IAdvertisementService>, IAdvertisementService {
    
    public AdvertisementServiceClient() {
    }

    public AdvertisementServiceClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public AdvertisementServiceClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public AdvertisementServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public AdvertisementServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }

    public DataEntity.Advertisement[] DownloadAdvertisement(System.DateTime lastAccessDate) {
        return base.Channel.DownloadAdvertisement(lastAccessDate);
    }
    
    public int[] DownloadAdvertisementDeleted(System.DateTime lastAccessDate) {
        return base.Channel.DownloadAdvertisementDeleted(lastAccessDate);
    }
}
