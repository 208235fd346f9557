/*
 * Shows food statistics in a list view whose items come from a data binding, which the write-only
 * Foods setter replaces each time a collection is assigned.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media.Animation;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Windows.Threading;
using System.Runtime.Serialization.Json;

namespace RecipleModule
{
    public partial class FoodStatistics : UserControl
    {
        public FoodStatistics()
        {
            InitializeComponent();
        }


        public FoodStatisticsCollection Foods
        {
            set
            {
                Binding binding = new Binding();
                // With only a Source and no Path, the binding resolves to the assigned collection
                // itself, so its elements become the list view's items.
                binding.Source = value;

                BindingOperations.SetBinding(foodListView, ListView.ItemsSourceProperty, binding);
            }
        }
    }
}
