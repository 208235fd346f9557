/*
 * One entry of the date list: a date, the name shown for it and whether it is the selected one.
 * Only IsSelected raises PropertyChanged, so changes to DateTime or DateName after binding do not
 * reach the view.
 */
using System;
using System.ComponentModel;

namespace RecipleModule
{
    /// <summary>
    /// 日期列表的一项
    /// </summary>
    public class DateItem : INotifyPropertyChanged
    {
        private DateTime dateTime;

        public DateTime DateTime
        {
            get { return dateTime; }
            set { dateTime = value; }
        }

        private string dateName;

        public string DateName
        {
            get { return dateName; }
            set { dateName = value; }
        }

        private bool isSelected;

        /// <summary>
        /// Notifies, so the date list redraws when another date is clicked.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                // Raised on every set, even to the same value, so clearing all dates notifies each
                // one.
                OnPropertyChanged("IsSelected");
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // Nothing is raised until a binding has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
