/*
 * Keeps one process-wide cache of the ads update date. The first access to Instance loads it
 * through UpdateDateDA, later reads come from memory, and ChangeAdsUpdateDate writes the database
 * before it updates the cache.
 */
using System;

namespace RecipleModule
{
    /// <summary>
    /// 该类主要用于管理广告语的更新时间。
    /// </summary>
    public class UpdateManager
    {
        private static UpdateManager instance;
        private static object lockObject = new object();

        /// <summary>
        /// 广告语更新时间，该属性会在初始化后进行赋值。该类初始化时，会从本地的UpdateDate表中读取对应的记录。
        /// </summary>
        private DateTime adsUpdateDate;
        /// <summary>
        /// 说明书更新时间。
        /// </summary>
        private DateTime recipleUpdateDate;

        private UpdateDateDA updateDateDA;

        /// <summary>
        /// The constructor reads the database, so the first access to Instance throws if that read
        /// fails. No instance is kept in that case, and the next access tries again.
        /// </summary>
        private UpdateManager()
        {
            updateDateDA = new UpdateDateDA();
            this.LoadData();
        }

        private void LoadData()
        {
            adsUpdateDate = updateDateDA.GetAdsUpdateDate();
        }

        public static UpdateManager Instance
        {
            get
            {//这一句的意思是:如果实例化了，那么直接返回实例;否则，直接锁上对象，然后再实例化!
                // This is double-checked locking. The outer test skips the lock once the instance
                // exists, and the inner test stops two threads that both saw null from each
                // creating an instance.
                if (instance == null)
                {
                    lock (lockObject)
                    {
                        if (instance == null)
                        {
                            instance = new UpdateManager();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// 获取广告语的上一次更新时间。
        /// </summary>
        /// <returns></returns>
        public DateTime GetAdsLastUpdateDate()
        {
            return adsUpdateDate;
        }

        public void ChangeAdsUpdateDate(DateTime dateTime)
        {
            // The database is written first, so if that write throws, the cached value stays
            // unchanged.
            updateDateDA.ChangeAdsUpdateDate(dateTime);
            adsUpdateDate = dateTime;
        }
    }
}
