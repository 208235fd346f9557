/*
 * Wraps a list view whose items come from a write-only ItemsSource property; each assignment binds
 * the given collection as the list's items source.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace RecipleModule
{
    /// <summary>
    /// Interaction logic for CommentListView.xaml
    /// </summary>
    public partial class CommentListView : UserControl
    {
        #region constructor
        public CommentListView()
        {
            InitializeComponent();
        }
        #endregion

        #region properties
        /// <summary>
        /// Each set builds a fresh Binding to the value, which replaces any earlier binding on the
        /// list.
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
        #endregion
    }
}
