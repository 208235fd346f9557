using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace RecipleModule
{
    /// <summary>
    /// Shows a recipe's main materials, aid materials and seasonings with their weights.
    /// </summary>
    public partial class RecipleMaterial : UserControl
    {
        #region constructor
        public RecipleMaterial()
        {
            InitializeComponent();
        }
        #endregion

        #region properties
        /// <summary>
        /// Write-only. Aid materials go to the aid list and every other food to the main list.
        /// The lists are copies, so foods added to the collection later are not shown.
        /// </summary>
        public Collection<RecipleFood> Foods
        {
            set
            {
                Collection<RecipleFood> mainFoods = new Collection<RecipleFood>();
                Collection<RecipleFood> aidFoods = new Collection<RecipleFood>();
                if (value != null)
                {
                    foreach (RecipleFood food in value)
                    {
                        if (food.MaterialType == MaterialType.FU_MATERIAL)
                        {
                            aidFoods.Add(food);
                        }
                        else
                        {
                            mainFoods.Add(food);
                        }
                    }
                }
                this.mainList.ItemsSource = mainFoods;
                this.aidList.ItemsSource = aidFoods;
            }
        }

        /// <summary>
        /// Write-only. Seasoning weights are text and are shown as they are.
        /// </summary>
        public Collection<SeasoningMaterial> TasteMaterails
        {
            set
            {
                this.tasteList.ItemsSource = value;
            }
        }
        #endregion
    }
}
