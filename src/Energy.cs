/*
 * Holds a real energy value and a standard energy value for data binding, and raises
 * PropertyChanged from each setter so bound views refresh.
 */
using System.ComponentModel;

namespace RecipleModule
{
    public class Energy : INotifyPropertyChanged
    {
        float realEnergy;
        public float RealEnergy
        {
            get { return realEnergy; }
            set
            {
                // The setter notifies even when the new value equals the old one.
                realEnergy = value;
                OnPropertyChanged("RealEnergy");
            }
        }

        float standardEnergy;

        public float StandardEnergy
        {
            get { return standardEnergy; }
            set 
            { 
                standardEnergy = value;
                OnPropertyChanged("StandardEnergy");
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Subclasses can override this to intercept every notification; when nothing is
        /// subscribed, no event is raised.
        /// </summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null) PropertyChanged(this, e);
        }

        private void OnPropertyChanged(string propertyName)
        {
            // Null or empty names are silently ignored, so no event fires for them.
            if (!string.IsNullOrEmpty(propertyName))
            {
                OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
