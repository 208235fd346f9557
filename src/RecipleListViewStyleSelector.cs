/*
 * Gives every list item the same static RecipleListView style and ignores both the item and its
 * container.
 */
using System.Windows;
using System.Windows.Controls;

namespace RecipleModule
{
    public class RecipleListViewStyleSelector : StyleSelector
    {
        public override Style SelectStyle(object item, DependencyObject container)
        {
            return RecipleListView.RecipleListViewStyle;
        }
    }
}
