/*
 * Holds one shared in-memory copy of the service addresses, loaded from the data-access layer when
 * the single instance is first requested. Getters read that cached copy. Each setter changes one
 * field and then saves the whole address record back, so all four addresses are written together
 * on every change.
 */
using DataEntity;

namespace RecipleModule
{
    public class ServerAddress
    {
        /// <summary>
        /// 获取地址
        /// </summary>
        public string GetRecipleAddress()
        {
            return address.RecipleServiceAddress;
        }

        /// <summary>
        /// 设置地址
        /// </summary>
        public void SetRecipleAddress(string strAddress)
        {
            // Updates the cached record first so later getters return the new value, then saves
            // the whole record, including the other three addresses as currently held.
            address.RecipleServiceAddress = strAddress;
            addressDA.SetServiceAddress(address);
        }

        /// <summary>
        /// 获取地址
        /// </summary>
        public string GetAdsAddress()
        {
            return address.AdsServiceAddress;
        }

        /// <summary>
        /// 设置地址
        /// </summary>
        public void SetAdsAddress(string strAddress)
        {
            address.AdsServiceAddress = strAddress;
            addressDA.SetServiceAddress(address);
        }

        /// <summary>
        /// 获取地址
        /// </summary>
        public string GetFoodAddress()
        {
            return address.FoodServiceAddress;
        }

        /// <summary>
        /// 设置地址
        /// </summary>
        public void SetFoodAddress(string strAddress)
        {
            address.FoodServiceAddress = strAddress;
            addressDA.SetServiceAddress(address);
        }

        /// <summary>
        /// 获取配置服务地址
        /// </summary>
        public string GetConfigureAddress()
        {
            return address.ConfigureServiceAddress;
        }

        /// <summary>
        /// 设置配置服务地址
        /// </summary>
        public void SetConfigureAddress(string strAddress)
        {
            address.ConfigureServiceAddress = strAddress;
            addressDA.SetServiceAddress(address);
        }

        /// <summary>
        /// Private, so the only instance comes from Instance, and the first Instance access pays
        /// for the load done here.
        /// </summary>
        private ServerAddress()
        {
            Init();
        }

        private void Init()
        {
            addressDA = new ServiceAddressDA();
            // The addresses are read only here; afterwards every getter returns a field of this
            // cached object.
            address = addressDA.GetServiceAddress();
        }

        private ServiceAddressDA addressDA;
        private DataEntity.Address address;

        private static ServerAddress instance;
        private static object lockobject = new object();

        /// <summary>
        /// 二次检查锁 双重的
        /// 单一实例,并且线程安全.
        /// </summary>
        public static ServerAddress Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists; the inner check, inside
                // the lock, stops two threads that both saw null from each creating an instance.
                if (instance == null)
                {
                    lock (lockobject)
                        if (instance == null)
                        {
                            instance = new ServerAddress();
                        }
                }
                return instance;
            }
        }
    }
}
