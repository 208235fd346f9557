using System.Windows;

namespace RecipleModule
{
    /// <summary>
    /// Shows the food totals of a date range; the caller sets the title.
    /// </summary>
    public partial class FoodStatisticsWindow : Window
    {
        #region constructor
        public FoodStatisticsWindow(FoodStatisticsCollection foods)
        {
            InitializeComponent();
            this.foodStatistics.Foods = foods;
        }
        #endregion
    }
}
