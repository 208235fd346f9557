using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using DataEntity;

namespace RecipleModule
{
    /// <summary>
    /// A small borderless window showing one advert, picture or video; a click on it opens the
    /// advertiser's page.
    /// </summary>
    public partial class AdsWindow : Window
    {
        #region data members
        /// <summary>
        /// The page of the advert shown; empty until an advert is loaded.
        /// </summary>
        private string customerUri;
        #endregion

        #region constructor
        public AdsWindow()
        {
            InitializeComponent();
            customerUri = string.Empty;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Picks one advert running today, at random in proportion to its Weight, and shows it.
        /// Adverts with no weight are never picked. Returns false when none runs today or its file
        /// is missing or cannot be read.
        /// </summary>
        public bool LoadAdvertisement()
        {
            AdvertisementDA advertisementDA = new AdvertisementDA();
            Collection<Advertisement> advertisements = advertisementDA.GetAllAdvertisement();
            Collection<Advertisement> running = new Collection<Advertisement>();
            int totalWeight = 0;
            DateTime today = DateTime.Today;
            foreach (Advertisement advertisement in advertisements)
            {
                if (advertisement.BeginDate.Date <= today && today <= advertisement.EndDate.Date
                    && advertisement.Weight > 0)
                {
                    running.Add(advertisement);
                    totalWeight += advertisement.Weight;
                }
            }
            if (running.Count == 0)
            {
                return false;
            }

            // A number below the total weight falls in one advert's share; for example weights 1
            // and 3 give the second advert three chances in four.
            int ticket = new Random().Next(totalWeight);
            Advertisement chosen = running[running.Count - 1];
            foreach (Advertisement advertisement in running)
            {
                if (ticket < advertisement.Weight)
                {
                    chosen = advertisement;
                    break;
                }
                ticket -= advertisement.Weight;
            }

            return ShowAdvertisement(chosen);
        }
        #endregion

        #region private methods
        private bool ShowAdvertisement(Advertisement advertisement)
        {
            string path = EnvironmentContainer.AdvertisementDirectory + advertisement.AdvertisementURI;
            if (!File.Exists(path))
            {
                return false;
            }

            if (advertisement.Type == AdvertisementType.Video)
            {
                // The media element plays on its own once the window shows.
                this.adsMedia.Source = new Uri(path);
                this.adsMedia.Visibility = Visibility.Visible;
            }
            else
            {
                try
                {
                    // Read at once, so the file is not kept open while the window shows.
                    BitmapImage image = new BitmapImage();
                    image.BeginInit();
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.UriSource = new Uri(path);
                    image.EndInit();
                    this.adsImage.Source = image;
                }
                catch (NotSupportedException)
                {
                    return false;
                }
                catch (IOException)
                {
                    return false;
                }
                this.adsImage.Visibility = Visibility.Visible;
            }
            customerUri = advertisement.CustomerURI;

            return true;
        }
        #endregion

        #region handle events
        private void Advertisement_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (string.IsNullOrEmpty(customerUri))
            {
                return;
            }
            ProcessStartInfo startInfo = new ProcessStartInfo(customerUri);
            startInfo.UseShellExecute = true;
            try
            {
                Process.Start(startInfo);
            }
            catch (Win32Exception)
            {
                // No program could open the address; the advert simply stays on screen.
            }
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
