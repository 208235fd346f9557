using System.Collections.ObjectModel;

namespace RecipleModule
{
    /// <summary>
    /// Observable list of food totals, for binding to the food statistics view.
    /// </summary>
    public class FoodStatisticsCollection : ObservableCollection<FoodStatisticsItem>
    {
    }
}
