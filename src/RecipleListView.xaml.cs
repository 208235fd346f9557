using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace RecipleModule
{
    /// <summary>
    /// Interaction logic for RecipleListView.xaml
    /// </summary>
    public partial class RecipleListView : UserControl
    {
        #region data members
        /// <summary>
        /// Item style shared by every recipe list; taken from the first list's resources.
        /// </summary>
        private static Style recipleListViewStyle;
        #endregion

        #region constructor
        public RecipleListView()
        {
            InitializeComponent();
            // The selector reads the style only when item containers are made, which is after
            // this point.
            if (recipleListViewStyle == null)
            {
                recipleListViewStyle = this.FindResource("recipleItemStyle") as Style;
            }
        }
        #endregion

        #region events
        /// <summary>
        /// Raised on a double click on an item; a double click on empty list space raises nothing.
        /// </summary>
        public event EventHandler<RecipleListDoubleClickEventArgs> DoubleClick;
        #endregion

        #region properties
        /// <summary>
        /// Style of each list item, handed out by RecipleListViewStyleSelector.
        /// </summary>
        public static Style RecipleListViewStyle
        {
            get { return recipleListViewStyle; }
        }

        /// <summary>
        /// Write-only; each assignment replaces the list view's binding.
        /// </summary>
        public System.Collections.IEnumerable ItemsSource
        {
            set
            {
                Binding binding = new Binding();
                binding.Source = value;
                BindingOperations.SetBinding(this.listView, ListView.ItemsSourceProperty, binding);
            }
        }

        /// <summary>
        /// Null when nothing is selected.
        /// </summary>
        public Reciple SelectedItem
        {
            get
            {
                Reciple selected = this.listView.SelectedItem as Reciple;

                return selected;
            }
        }
        #endregion

        #region handle events
        /// <summary>
        /// The first click of a double click has already selected the item, so SelectedItem is
        /// the double-clicked recipe when handlers run.
        /// </summary>
        private void Item_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2 && e.LeftButton == MouseButtonState.Pressed)
            {
                if (this.DoubleClick != null)
                {
                    Reciple reciple = ((FrameworkElement)sender).DataContext as Reciple;
                    RecipleListDoubleClickEventArgs args = new RecipleListDoubleClickEventArgs(reciple);
                    this.DoubleClick(this, args);
                }
            }
        }
        #endregion
    }
}
