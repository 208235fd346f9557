/*
 * One row of food statistics for binding: a name, an image and a weight. Each setter stores its
 * value and raises PropertyChanged with that property's name, so a bound view updates.
 */
using System.ComponentModel;
using System.Windows.Media.Imaging;

namespace RecipleModule
{
    public class FoodStatisticsItem:INotifyPropertyChanged
    {
        string foodName;

        public string FoodName
        {
            get { return foodName; }
            set 
            { 
                // Notifies on every assignment, even when the value is unchanged.
                foodName = value;
                OnPropertyChanged("FoodName");
            }
        }

        BitmapImage foodImage;

        public BitmapImage FoodImage
        {
            get { return foodImage; }
            set 
            { 
                foodImage = value;
                OnPropertyChanged("FoodImage");
            }
        }

        /// <summary>
        /// The weight stays 0 until set.
        /// </summary>
        double weight;

        public double Weight
        {
            get { return weight; }
            set 
            { 
                weight = value;
                OnPropertyChanged("Weight");
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Override this to observe or filter every change; when nothing is subscribed, the event
        /// is skipped.
        /// </summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null) PropertyChanged(this, e);
        }

        private void OnPropertyChanged(string propertyName)
        {
            // Empty or null names are dropped here, so passing no name raises nothing.
            if (!string.IsNullOrEmpty(propertyName))
            {
                OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
