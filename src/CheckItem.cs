/*
 * Holds one entry of a tickable list: an id, a shown name and a tick. Only the tick raises
 * PropertyChanged, so a bound view follows later changes to IsSelected but not to Id or Name.
 */
using System.ComponentModel;

namespace RecipleModule
{
    /// <summary>
    /// 可勾选列表的一项
    /// </summary>
    public class CheckItem : INotifyPropertyChanged
    {
        private int id;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private bool isSelected;

        /// <summary>
        /// Notifies, so a tick set in code after binding shows in the list.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                // The event is raised on every set, even when the value does not change.
                OnPropertyChanged("IsSelected");
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // With no subscriber yet, as before any binding attaches, nothing is raised.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
