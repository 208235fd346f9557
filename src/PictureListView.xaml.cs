/*
 * Hosts a list view whose items come from outside through a write-only property that binds any
 * given collection to that list view.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace RecipleModule
{
    /// <summary>
    /// PictureListView.xaml 的交互逻辑
    /// </summary>
    public partial class PictureListView : UserControl
    {
        public PictureListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Has no getter; each assignment replaces the list view's ItemsSource binding with a new
        /// one whose source is the assigned value.
        /// </summary>
        public System.Collections.IEnumerable ItemsSource
        {
            set
            {
                Binding source = new Binding();
                source.Source = value;
                BindingOperations.SetBinding(this.listView, ListView.ItemsSourceProperty, source);
            }
        }
    }
}
