/*
 * Single process-wide holder for recommendation state shared between windows: the start date, the
 * meal type, whether recommendation must run again, and references to the main-window and
 * recommendation observers. Instance creates the object on first use with a double-checked lock.
 * The properties are plain fields with no locking or change notification, so whatever one window
 * writes, the others read as is.
 */
using System;

namespace RecipleModule
{
    /// <summary>
    /// 状态容器 - 单例设计模式
    /// </summary>
    public class StateContainer
    {
        /// <summary>
        /// 私有构造函数，防止其它类创建新实例
        /// </summary>
        private StateContainer()
        {

        }

        //推荐餐谱开始日期
        System.DateTime recommandDateTime;

        /// <summary>
        /// 推荐食谱开始日期
        /// </summary>
        public DateTime RecommandDateTime
        {
            get { return recommandDateTime; }
            set { recommandDateTime = value; }
        }

        //餐谱类型：早餐、午餐、晚餐
        RecipleTimeType recipleTimeType;

        /// <summary>
        /// 餐谱类型
        /// </summary>
        public RecipleTimeType RecipleTimeType
        {
            get { return recipleTimeType; }
            set { recipleTimeType = value; }
        }

        //是否需要重新推荐餐谱
        bool needRecommandReciple;

        /// <summary>
        /// 是否需要重新推荐餐谱
        /// </summary>
        public bool NeedRecommandReciple
        {
            get { return needRecommandReciple; }
            // MainWindow sets this false on every navigation click.
            set { needRecommandReciple = value; }
        }

        //主窗体观察者
        IMainWindowObserver mainWindowObserver;

        /// <summary>
        /// 主窗体观察者
        /// </summary>
        public IMainWindowObserver MainWindowObserver
        {
            get { return mainWindowObserver; }
            set { mainWindowObserver = value; }
        }

        //餐谱推荐观察者
        IRecommandRecipleObserver recommandRecipleObserver;

        /// <summary>
        /// 餐谱推荐观察者
        /// </summary>
        public IRecommandRecipleObserver RecommandRecipleObserver
        {
            get { return recommandRecipleObserver; }
            set { recommandRecipleObserver = value; }
        }

        /// <summary>
        /// Created only on first access to Instance and never replaced after that.
        /// </summary>
        private static StateContainer instance = null;
        private static object lockObject = new object();
        /// <summary>
        /// 唯一的StateContainer实例
        /// </summary>
        public static StateContainer Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists. The inner check, made
                // under the lock, stops two threads that both saw null from each creating an
                // instance.
                if (instance == null)
                {
                    lock (lockObject)
                    {
                        if (instance == null)
                        {
                            instance = new StateContainer();
                        }
                    }
                }
                return instance;
            }
        }
    }
}
