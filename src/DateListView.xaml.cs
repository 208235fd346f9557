using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace RecipleModule
{
    /// <summary>
    /// Interaction logic for DateListView.xaml
    /// </summary>
    public partial class DateListView : UserControl
    {
        #region data members
        private DateItemCollection items;
        #endregion

        #region constructor
        public DateListView()
        {
            InitializeComponent();
        }
        #endregion

        #region events
        /// <summary>
        /// Raised after a date is clicked and made the selected one.
        /// </summary>
        public event EventHandler<DateListMouseEventArgs> DateListClicked;
        #endregion

        #region properties
        /// <summary>
        /// Write-only; each assignment replaces the list's binding. The dates keep their own
        /// IsSelected values until one is clicked.
        /// </summary>
        public DateItemCollection ItemsSource
        {
            set
            {
                this.items = value;
                Binding binding = new Binding();
                binding.Source = value;
                BindingOperations.SetBinding(this.dateList, ItemsControl.ItemsSourceProperty, binding);
            }
        }
        #endregion

        #region handle events
        /// <summary>
        /// Selects the clicked date, clears every other one, then tells the listeners.
        /// </summary>
        private void DateText_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            DateItem clicked = ((FrameworkElement)sender).DataContext as DateItem;
            if (clicked == null)
            {
                return;
            }
            if (this.items != null)
            {
                foreach (DateItem item in this.items)
                {
                    item.IsSelected = (item == clicked);
                }
            }
            if (this.DateListClicked != null)
            {
                DateListMouseEventArgs args = new DateListMouseEventArgs();
                args.DateTime = clicked.DateTime;
                this.DateListClicked(this, args);
            }
        }
        #endregion
    }
}
