using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace RecipleModule
{
    /// <summary>
    /// Interaction logic for CheckListView.xaml
    /// </summary>
    public partial class CheckListView : UserControl
    {
        #region data members
        private CheckItemCollection items;
        #endregion

        #region constructor
        public CheckListView()
        {
            InitializeComponent();
        }
        #endregion

        #region properties
        /// <summary>
        /// Each assignment replaces the list's binding; the ticks are bound two-way to the items'
        /// IsSelected.
        /// </summary>
        public CheckItemCollection ItemsSource
        {
            set
            {
                this.items = value;
                Binding binding = new Binding();
                binding.Source = value;
                BindingOperations.SetBinding(this.listView, ListView.ItemsSourceProperty, binding);
            }
        }

        /// <summary>
        /// The collection last given to ItemsSource; null until then.
        /// </summary>
        public CheckItemCollection Items
        {
            get { return items; }
        }

        /// <summary>
        /// A new collection of the ticked items on each read; empty when nothing is bound.
        /// </summary>
        public Collection<CheckItem> SelectedItems
        {
            get
            {
                Collection<CheckItem> selected = new Collection<CheckItem>();
                if (this.items != null)
                {
                    foreach (CheckItem item in this.items)
                    {
                        if (item.IsSelected)
                        {
                            selected.Add(item);
                        }
                    }
                }

                return selected;
            }
        }
        #endregion
    }
}
