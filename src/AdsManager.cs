using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using DataEntity;

namespace RecipleModule
{
    /// <summary>
    /// 广告管理：删除过期广告，从广告服务下载新广告和已撤下的广告
    /// </summary>
    public class AdsManager
    {
        /// <summary>
        /// 删除今天以前（含今天）结束的广告
        /// </summary>
        public void DeleteExpireAdvertisement()
        {
            AdvertisementDA advertisementDA = new AdvertisementDA();
            advertisementDA.DeleteAdvertisementByDateTime(DateTime.Today);
        }

        /// <summary>
        /// 从广告服务取上次更新以来新增和删除的广告，保存后把更新时间改为这次请求的时间。
        /// An ad service that cannot be reached leaves the stored adverts and the update date as
        /// they are; this runs on its own thread, which must not end the program.
        /// </summary>
        public void UpdateAdvertisement()
        {
            DateTime requestDate = DateTime.Now;
            DateTime lastUpdateDate = UpdateManager.Instance.GetAdsLastUpdateDate();
            Advertisement[] advertisements;
            int[] deletedIds;

            AdvertisementServiceClient client = new AdvertisementServiceClient(new BasicHttpBinding(),
                new EndpointAddress(ServerAddress.Instance.GetAdsAddress()));
            try
            {
                advertisements = client.DownloadAdvertisement(lastUpdateDate);
                deletedIds = client.DownloadAdvertisementDeleted(lastUpdateDate);
                client.Close();
            }
            catch (CommunicationException)
            {
                client.Abort();
                return;
            }
            catch (TimeoutException)
            {
                client.Abort();
                return;
            }

            AdvertisementDA advertisementDA = new AdvertisementDA();
            if (deletedIds != null)
            {
                advertisementDA.DeleteAdvertisementByIds(deletedIds);
            }
            if (advertisements != null)
            {
                advertisementDA.AddAdvertisement(new Collection<Advertisement>(advertisements));
            }
            UpdateManager.Instance.ChangeAdsUpdateDate(requestDate);
        }
    }
}
