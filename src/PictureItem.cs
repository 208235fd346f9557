/*
 * Bindable picture entry with a caption and a BitmapImage. Each setter stores its value and raises
 * PropertyChanged with that property's name, so bound views refresh.
 */
using System.ComponentModel;
using System.Windows.Media.Imaging;

namespace RecipleModule
{
    public class PictureItem:INotifyPropertyChanged
    {
        string content;

        public string Content
        {
            get { return content; }
            set 
            { 
                // Notifies even when the same text is assigned again.
                content = value;
                OnPropertyChanged("Content");
            }
        }

        BitmapImage picture;

        public BitmapImage Picture
        {
            get { return picture; }
            set 
            { 
                picture = value;
                OnPropertyChanged("Picture");
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Overridable hook through which every notification passes; with no subscribers nothing is
        /// raised.
        /// </summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null) PropertyChanged(this, e);
        }

        private void OnPropertyChanged(string propertyName)
        {
            // A null or empty name produces no event.
            if (!string.IsNullOrEmpty(propertyName))
            {
                OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
