/*
 * Main window that shows one of six panels, tracked by six boolean properties that raise
 * PropertyChanged so anything bound to them is notified. The constructor first sets
 * EnvironmentContainer paths and default images and registers the window with StateContainer. It
 * then builds the XAML, subscribes to navigation clicks and starts two threads: one waits three
 * seconds and runs automatic recipe recommendation, and the other deletes expired adverts, waits
 * ten seconds and fetches updates. Once the window has loaded, an advert window slides up from the
 * bottom of the primary screen. Navigation clicks and the two observer methods set one flag true
 * and clear the rest.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.ComponentModel;

namespace RecipleModule
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged,IMainWindowObserver
    {
        /// <summary>
        /// These are backing fields for the panel flags. The constructor writes four of them
        /// directly, before anything could subscribe, and isSetting and isConnect start at their
        /// default of false.
        /// </summary>
        bool isReciple;
        bool isRecipleRecommend;
        bool isDeitDiscuss;
        bool isRecipleShare;
        bool isSetting;
        bool isConnect;
        /// <summary>
        /// Every assignment raises PropertyChanged, even when the value does not change.
        /// </summary>
        public bool IsReciple
        {
            get
            {
                return isReciple;
            }
            set
            {
                isReciple = value;
                OnPropertyChanged("IsReciple");
            }
        }

        public bool IsRecipleRecommend
        {
            get
            {
                return isRecipleRecommend;
            }
            set
            {
                isRecipleRecommend = value;
                OnPropertyChanged("IsRecipleRecommend");
            }
        }

        public bool IsDeitDiscuss
        {
            get
            {
                return isDeitDiscuss;
            }
            set
            {
                isDeitDiscuss = value;
                OnPropertyChanged("IsDeitDiscuss");
            }
        }

        public bool IsRecipleShare
        {
            get
            {
                return isRecipleShare;
            }
            set
            {
                isRecipleShare = value;
                OnPropertyChanged("IsRecipleShare");
            }
        }

        public bool IsSetting
        {
            get
            {
                return isSetting;
            }
            set
            {
                isSetting = value;
                OnPropertyChanged("IsSetting");
            }
        }

        public bool IsConnect
        {
            get
            {
                return isConnect;
            }
            set
            {
                isConnect = value;
                OnPropertyChanged("IsConnect");
            }
        }

        Thread showSplashThread;
        /// <summary>
        /// Both threads use the default IsBackground of false, so they are foreground threads that
        /// keep the process alive until they finish.
        /// </summary>
        Thread recommandRecipleThread;
        Thread updateResourceThread;

        public MainWindow()
        {
            // Set before InitializeComponent so that the recipe panel is the one marked as shown
            // when the XAML is first built.
            isReciple = true;
            isRecipleRecommend = false;
            isDeitDiscuss = false;
            isRecipleShare = false;

            // Runs first so that the EnvironmentContainer paths, the default images and the
            // StateContainer observer are in place before the XAML is built and the threads start.
            InitEnvironmentContainer();
            
            InitializeComponent();
            // recipleNavigation is a XAML element, so it exists only after InitializeComponent has
            // run.
            this.recipleNavigation.ButtonClicked += new EventHandler<ButtonClickEventArgs>(RecipleNavigation_Clicked);
            
            //启动推荐食谱线程
            recommandRecipleThread = new Thread(new ThreadStart(this.RecommandRecipleThread));
            recommandRecipleThread.Start();

            // Adverts are refreshed on a thread of their own, as UpdateResourceThread blocks.
            updateResourceThread = new Thread(new ThreadStart(this.UpdateResourceThread));
            updateResourceThread.Start();
            // The advert slide waits until the window has loaded.
            this.Loaded += new RoutedEventHandler(MainWindow_Loaded);
        }

        void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            BeginShowAdvertisement();
        }

        delegate void ShowSplash();
        
        void ShowSplashThread()
        {
        }
        
        /// <summary>
        /// 推荐食谱线程
        /// </summary>
        void RecommandRecipleThread()
        {
            // Waits three seconds off the UI thread before running the recommendation.
            System.Threading.Thread.Sleep(3000);
            RecommandRecipleManager recipleMgr = new RecommandRecipleManager();
            recipleMgr.AutoRecommendReciple();
        }

        void BeginShowAdvertisement()
        {
            // Places the advert so its right edge meets the primary screen's right edge, with its
            // top at the bottom of the screen so that it starts out of view.
            AdsWindow window = new AdsWindow();
            window.Topmost = true;
            window.Left = SystemParameters.PrimaryScreenWidth - window.Width;
            window.Top = SystemParameters.PrimaryScreenHeight;
            
            //加载广告失败 
            if (!window.LoadAdvertisement())
            {
                return;
            }

            window.Show();
            // The target Top puts the window's bottom edge on the screen's bottom edge. The loop
            // raises the window 5 pixels every 10 ms until Top is at or above the target. For
            // example, a window 200 high on a screen 1080 high moves from 1080 to 880 in 40 steps,
            // about 400 ms. This runs on the UI thread from Loaded, so that thread is blocked
            // while the window slides.
            double showHeight = SystemParameters.PrimaryScreenHeight - window.Height;
            do
            {
                Thread.Sleep(10);
                window.Top -= 5;
            } while (window.Top > showHeight);
        }

        void UpdateResourceThread()
        {
            // Deletes expired adverts first, then waits ten seconds before fetching updates.
            AdsManager updateAdvertisment = new AdsManager();
            updateAdvertisment.DeleteExpireAdvertisement();
            Thread.Sleep(10000);
            updateAdvertisment.UpdateAdvertisement();
        }

        void InitEnvironmentContainer()
        {
            // Every path is built from the process's current directory, not necessarily the
            // executable's folder. Each path ends in a backslash so that file names can be
            // appended directly.
            EnvironmentContainer.StartupPath = System.Environment.CurrentDirectory + "\\";
            EnvironmentContainer.ReciplePictureDirectory = System.Environment.CurrentDirectory + "\\Data\\CPP\\";
            EnvironmentContainer.TastePictureDirectory = System.Environment.CurrentDirectory + "\\Data\\TLP\\";
            EnvironmentContainer.FoodPictureDirectory = System.Environment.CurrentDirectory + "\\Data\\SWP\\";
            EnvironmentContainer.AdvertisementDirectory = System.Environment.CurrentDirectory + "\\Data\\ADS\\";
            
            
            // The default images come from StartupPath joined with the relative paths that
            // EnvironmentContainer holds.
            CFile cFile = new CFile();
            EnvironmentContainer.DefaultRecipleImage = cFile.LoadImage(EnvironmentContainer.StartupPath + EnvironmentContainer.DefualtRecipleImagePath);
            EnvironmentContainer.DefaultFoodImage = cFile.LoadImage(EnvironmentContainer.StartupPath + EnvironmentContainer.DefualtFoodImagePath);
            EnvironmentContainer.DefaultSeasoningImage = cFile.LoadImage(EnvironmentContainer.StartupPath + EnvironmentContainer.DefualtSeasoningImagePath);

            // Other code can then reach this window through
            // StateContainer.Instance.MainWindowObserver to call ShowReciple or
            // ShowRecommandReciple.
            StateContainer.Instance.MainWindowObserver = this;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        void RecipleNavigation_Clicked(object sender, ButtonClickEventArgs e)
        {
            // Each case sets its own flag true, sets each other flag false only if it was true,
            // and resets NeedRecommandReciple. Because of these guards, only flags that actually
            // change raise PropertyChanged. For example, going from recommend to setting raises
            // IsRecipleRecommend and IsSetting only. A status with no case changes nothing.
            switch (e.CurrentRecipleNavigationStatus)
            {
                case RecipleNavigationStatus.RECIPLE:
                    IsReciple = true;
                    if (IsRecipleRecommend)
                    {
                        IsRecipleRecommend = false;
                    }
                    if (IsDeitDiscuss)
                    {
                        IsDeitDiscuss = false;
                    }
                    if (IsRecipleShare)
                    {
                        IsRecipleShare = false;
                    }
                    if (IsSetting)
                    {
                        IsSetting = false;
                    }
                    if (IsConnect)
                    {
                        IsConnect = false;
                    }
                    StateContainer.Instance.NeedRecommandReciple = false;
                    break;
                case RecipleNavigationStatus.RECOMMEND_RECIPLE:
                    if (IsReciple)
                    {
                        IsReciple = false;
                    }
                    IsRecipleRecommend = true;
                    if (IsDeitDiscuss)
                    {
                        IsDeitDiscuss = false;
                    }
                    if (IsRecipleShare)
                    {
                        IsRecipleShare = false;
                    }
                    if (IsSetting)
                    {
                        IsSetting = false;
                    }
                    if (IsConnect)
                    {
                        IsConnect = false;
                    }
                    StateContainer.Instance.NeedRecommandReciple = false;
                    break;
                case RecipleNavigationStatus.DIET_ANALYSIS:
                    if (IsReciple)
                    {
                        IsReciple = false;
                    }
                    if (IsRecipleRecommend)
                    {
                        IsRecipleRecommend = false;
                    }
                    IsDeitDiscuss = true;
                    if (IsRecipleShare)
                    {
                        IsRecipleShare = false;
                    }
                    if (IsSetting)
                    {
                        IsSetting = false;
                    }
                    if (IsConnect)
                    {
                        IsConnect = false;
                    }
                    StateContainer.Instance.NeedRecommandReciple = false;
                    break;
                case RecipleNavigationStatus.SHARE_RECIPLE:
                    if (IsReciple)
                    {
                        IsReciple = false;
                    }
                    if (IsRecipleRecommend)
                    {
                        IsRecipleRecommend = false;
                    }
                    if (IsDeitDiscuss)
                    {
                        IsDeitDiscuss = false;
                    }
                    IsRecipleShare = true;
                    if (IsSetting)
                    {
                        IsSetting = false;
                    }
                    if (IsConnect)
                    {
                        IsConnect = false;
                    }
                    StateContainer.Instance.NeedRecommandReciple = false;
                    break;
                case RecipleNavigationStatus.SETTING:
                    if (IsReciple)
                    {
                        IsReciple = false;
                    }
                    if (IsRecipleRecommend)
                    {
                        IsRecipleRecommend = false;
                    }
                    if (IsDeitDiscuss)
                    {
                        IsDeitDiscuss = false;
                    }
                    if (IsRecipleShare)
                    {
                        IsRecipleShare = false;
                    }
                    IsSetting = true;
                    if (IsConnect)
                    {
                        IsConnect = false;
                    }
                    StateContainer.Instance.NeedRecommandReciple = false;
                    break;
                case RecipleNavigationStatus.CONNECT:
                    if (IsReciple)
                    {
                        IsReciple = false;
                    }
                    if (IsRecipleRecommend)
                    {
                        IsRecipleRecommend = false;
                    }
                    if (IsDeitDiscuss)
                    {
                        IsDeitDiscuss = false;
                    }
                    if (IsRecipleShare)
                    {
                        IsRecipleShare = false;
                    }
                    if (IsSetting)
                    {
                        IsSetting = false;
                    }
                    IsConnect = true;
                    StateContainer.Instance.NeedRecommandReciple = false;
                    break;
            }
        }

        void Negate(ref bool value)
        {
            if (value)
            {
                value = false;
            }
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Raises the event only when there is at least one subscriber.
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, e);
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            // Null or empty property names raise nothing.
            if (!String.IsNullOrEmpty(propertyName))
            {
                OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
            }
        }

        #region IMainWindowObserver 成员

        /// <summary>
        /// Like the navigation handler, this clears the other panels' flags; NeedRecommandReciple
        /// is untouched.
        /// </summary>
        public void ShowReciple()
        {
            IsReciple = true;
            if (IsRecipleRecommend)
            {
                IsRecipleRecommend = false;
            }
            if (IsDeitDiscuss)
            {
                IsDeitDiscuss = false;
            }
            if (IsRecipleShare)
            {
                IsRecipleShare = false;
            }
            if (IsSetting)
            {
                IsSetting = false;
            }
            if (IsConnect)
            {
                IsConnect = false;
            }
        }

        /// <summary>
        /// Same pattern as ShowReciple, with IsRecipleRecommend as the flag set true.
        /// NeedRecommandReciple is left unchanged.
        /// </summary>
        public void ShowRecommandReciple()
        {
            if (IsReciple)
            {
                IsReciple = false;
            }
            IsRecipleRecommend = true;
            if (IsDeitDiscuss)
            {
                IsDeitDiscuss = false;
            }
            if (IsRecipleShare)
            {
                IsRecipleShare = false;
            }
            if (IsSetting)
            {
                IsSetting = false;
            }
            if (IsConnect)
            {
                IsConnect = false;
            }
        }

        #endregion

    }
}
