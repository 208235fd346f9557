/*
 * Observable list of Energy items that notifies bindings when items are added or removed.
 */
using System.Collections.ObjectModel;
using DataEntity;

namespace RecipleModule
{
    public class EnergyCollection : ObservableCollection<Energy>
    {
    }
}
