using System.Collections.ObjectModel;
using System.Data;
using System.Windows;

namespace RecipleModule
{
    /// <summary>
    /// Edits a table of foods and weights in place: pick a food, type a weight and add it, or
    /// remove the selected row.
    /// </summary>
    public partial class FoodManagerWindow : Window
    {
        #region data members
        private Collection<Food> foods;
        /// <summary>
        /// The caller's table (FoodId int, FoodName string, Weight int); rows are added to and
        /// removed from it directly.
        /// </summary>
        private DataTable foodDataTable;
        #endregion

        #region constructor
        public FoodManagerWindow()
        {
            InitializeComponent();
        }
        #endregion

        #region properties
        /// <summary>
        /// The foods offered in the drop-down list.
        /// </summary>
        public Collection<Food> Foods
        {
            get { return foods; }
            set
            {
                foods = value;
                this.foodCombox.ItemsSource = foods;
            }
        }

        public DataTable FoodDataTable
        {
            get { return foodDataTable; }
            set
            {
                foodDataTable = value;
                if (foodDataTable != null)
                {
                    // The default view follows rows added to or removed from the table.
                    this.foodListView.ItemsSource = foodDataTable.DefaultView;
                }
                else
                {
                    this.foodListView.ItemsSource = null;
                }
            }
        }
        #endregion

        #region handle events
        private void addBtn_Click(object sender, RoutedEventArgs e)
        {
            Food food = this.foodCombox.SelectedItem as Food;
            if (food == null)
            {
                MessageBox.Show("请选择食物！");
                return;
            }
            int weight;
            if (!int.TryParse(this.weightTxt.Text.Trim(), out weight) || weight <= 0)
            {
                MessageBox.Show("请输入正确的重量！");
                return;
            }
            if (foodDataTable == null)
            {
                return;
            }
            foodDataTable.Rows.Add(food.FoodId, food.FoodName, weight);
            this.weightTxt.Text = string.Empty;
        }

        private void removeBtn_Click(object sender, RoutedEventArgs e)
        {
            DataRowView rowView = this.foodListView.SelectedItem as DataRowView;
            if (rowView == null)
            {
                MessageBox.Show("请选择删除的食物！");
                return;
            }
            // Remove rather than Delete, so the row leaves the table at once and callers reading
            // Rows never meet a deleted row.
            foodDataTable.Rows.Remove(rowView.Row);
        }

        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
