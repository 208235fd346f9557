/*
 * Shows a list of DiscussTopic records and reports double-clicks on it. A left-button double-click
 * on the grid calls the stored DoubleClick delegate with the currently selected record wrapped in
 * RecordListDoubleClickArgs.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace RecipleModule
{
    /// <summary>
    /// Interaction logic for recordList.xaml
    /// </summary>
    public partial class RecordList : UserControl
    {
        #region data members
        private System.EventHandler<RecordListDoubleClickArgs> doubleClick;
        #endregion

        #region constructor
        public RecordList()
        {
            InitializeComponent();
        }
        #endregion

        #region properties
        /// <summary>
        /// Each set replaces the list's items-source binding with a new one to the given
        /// collection.
        /// </summary>
        public System.Collections.IEnumerable ItemsSource
        {
            set
            {
                Binding binding = new Binding();
                binding.Source = value;
                BindingOperations.SetBinding(this.recordListView, ListView.ItemsSourceProperty, binding);    
            }
        }

        public DiscussTopic SelectedItem
        {
            get
            {
                DiscussTopic selected = this.recordListView.SelectedItem as DiscussTopic;

                return selected;
            }
        }

        /// <summary>
        /// A plain delegate property, not an event, so assigning it replaces whatever handler was
        /// stored before.
        /// </summary>
        public System.EventHandler<RecordListDoubleClickArgs> DoubleClick
        {
            get { return doubleClick; }
            set { doubleClick = value; }
        }
        #endregion

        #region handle events
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A ClickCount of 2 marks the second press of a double-click; single clicks are
            // ignored.
            if (e.ClickCount == 2 && e.LeftButton == MouseButtonState.Pressed)
            {
                if (doubleClick != null)
                {
                    // The selected item passed on is null if nothing is selected.
                    RecordListDoubleClickArgs args = new RecordListDoubleClickArgs(this.SelectedItem);
                    this.DoubleClick(this, args);
                }
            }
        }
        #endregion
    }
}
