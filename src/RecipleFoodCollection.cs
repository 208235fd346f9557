/*
 * Observable list of RecipleFood items that adds no members of its own.
 */
using System.Collections.ObjectModel;
using System.ServiceModel;

namespace RecipleModule {
    public class RecipleFoodCollection : System.Collections.ObjectModel.ObservableCollection<RecipleFood> {
    }
}
