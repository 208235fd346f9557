using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Net.Http;
using System.ServiceModel;
using System.Threading.Tasks;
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
        /// Each new advert's media is fetched into the advert folder first. An ad service that
        /// cannot be reached, an address that is not http, or media that cannot be fetched leaves
        /// the stored adverts and the update date as they are; this runs on its own thread, which
        /// must not end the program.
        /// </summary>
        public void UpdateAdvertisement()
        {
            DateTime requestDate = DateTime.Now;
            DateTime lastUpdateDate = UpdateManager.Instance.GetAdsLastUpdateDate();
            Advertisement[] advertisements;
            int[] deletedIds;
            Uri address;
            if (!IsHttpAddress(ServerAddress.Instance.GetAdsAddress(), out address))
            {
                return;
            }

            AdvertisementServiceClient client = new AdvertisementServiceClient(new BasicHttpBinding(),
                new EndpointAddress(address));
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
            if (advertisements != null && !FetchMedia(advertisements))
            {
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

        /// <summary>
        /// Fetches each advert's media from its AdvertisementURI and saves it, as it comes, in the
        /// advert folder under the address's file name, which becomes the advert's media path.
        /// Nothing is saved unless every media could be fetched.
        /// </summary>
        private static bool FetchMedia(Advertisement[] advertisements)
        {
            byte[][] media = new byte[advertisements.Length][];
            string[] names = new string[advertisements.Length];
            try
            {
                using (HttpClient http = new HttpClient())
                {
                    for (int i = 0; i < advertisements.Length; i++)
                    {
                        Uri uri;
                        if (!IsHttpAddress(advertisements[i].AdvertisementURI, out uri))
                        {
                            return false;
                        }
                        names[i] = Path.GetFileName(uri.LocalPath);
                        if (names[i].Length == 0)
                        {
                            return false;
                        }
                        media[i] = http.GetByteArrayAsync(uri).GetAwaiter().GetResult();
                    }
                }
                Directory.CreateDirectory(EnvironmentContainer.AdvertisementDirectory);
                for (int i = 0; i < advertisements.Length; i++)
                {
                    File.WriteAllBytes(EnvironmentContainer.AdvertisementDirectory + names[i], media[i]);
                    advertisements[i].AdvertisementURI = names[i];
                }
            }
            catch (HttpRequestException)
            {
                return false;
            }
            catch (TaskCanceledException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
            return true;
        }

        private static bool IsHttpAddress(string address, out Uri uri)
        {
            return Uri.TryCreate(address, UriKind.Absolute, out uri) && uri.Scheme == Uri.UriSchemeHttp;
        }
    }
}
