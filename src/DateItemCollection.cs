/*
 * An observable list of DateItem objects that tells bound WPF controls when items are added or
 * removed.
 */
using System.Collections.ObjectModel;

namespace RecipleModule
{
    public class DateItemCollection : ObservableCollection<DateItem>
    {

    }
}
