/*
 * A dialog that edits a RecipleQuery passed in by the caller. On construction it fills the disease
 * and food check lists from their managers and sets the meat, soup and meal-time check boxes from
 * the flag bits already in the query. The close button writes the checked diseases and foods into
 * the query's id lists and rebuilds the three flag values from the boxes. Cancel closes without
 * writing anything back. SelectedDisease and SelectedFood let callers read the checked items or
 * pre-check them directly.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;

namespace RecipleModule
{
    /// <summary>
    /// 其它查询条件
    /// </summary>
    public partial class OtherConditionWindow : Window
    {
        /// <summary>
        /// This is the caller's own query object, and it is changed in place on close, so the
        /// caller sees the new values through its own reference.
        /// </summary>
        private RecipleQuery queryCondition;

        public Collection<Disease> SelectedDisease
        {
            get
            {
                // Each read builds fresh Disease objects that hold only the id and name of each
                // checked item, so editing them changes nothing in the list.
                Collection<Disease> diseases = new Collection<Disease>();
                Collection<CheckItem> items = diseaseListView.SelectedItems;
                Disease disease;
                foreach (CheckItem item in items)
                {
                    disease = new Disease();
                    disease.DiseaseId = item.Id;
                    disease.DiseaseName = item.Name;
                    diseases.Add(disease);
                }
                return diseases;
            }
            set
            {
                Collection<Disease> diseases = value;
                CheckItemCollection items = diseaseListView.Items;
                // Setting only adds checks: items already checked stay checked, and ids with no
                // matching item are ignored. The break stops at the first item with a matching id.
                // This works after construction because the lists are bound in InitUI.
                if (diseases != null && items != null)
                {
                    foreach (Disease disease in diseases)
                    {
                        foreach (CheckItem item in items)
                        {
                            if (item.Id == disease.DiseaseId)
                            {
                                item.IsSelected = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like SelectedDisease, over the food list.
        /// </summary>
        public Collection<Food> SelectedFood
        {
            get
            {
                Collection<Food> foods = new Collection<Food>();
                Food food;
                foreach (CheckItem item in foodListView.SelectedItems)
                {
                    food = new Food();
                    food.FoodId = item.Id;
                    food.FoodName = item.Name;
                    foods.Add(food);
                }
                return foods;
            }
            set
            {
                CheckItemCollection items = foodListView.Items;
                if (value != null && items != null)
                {
                    foreach (Food food in value)
                    {
                        foreach (CheckItem item in items)
                        {
                            if (item.Id == food.FoodId)
                            {
                                item.IsSelected = true;
                                break;
                            }
                        }
                    }
                }
            }
        }

        public OtherConditionWindow(RecipleQuery queryCondition)
        {
            InitializeComponent();
            this.queryCondition = queryCondition;
            // InitUI reads flags from queryCondition, so a null query throws here.
            InitUI();
            // The handlers are registered with handledEventsToo set to true, so wheel events that
            // the list views mark as handled still reach WindowMouseWheelEvent and scroll the
            // outer scrollViewer.
            this.diseaseListView.AddHandler(UIElement.MouseWheelEvent,
                    new RoutedEventHandler(this.WindowMouseWheelEvent), true);
            this.foodListView.AddHandler(UIElement.MouseWheelEvent,
                    new RoutedEventHandler(this.WindowMouseWheelEvent), true);
        }

        private void WindowMouseWheelEvent(object sender, RoutedEventArgs e)
        {
            // The cast holds because this handler is registered only for MouseWheelEvent.
            MouseWheelEventArgs me = (MouseWheelEventArgs)e;
            double vc = me.Delta;
            double offset = this.scrollViewer.VerticalOffset;
            // Delta is positive when the wheel turns away from the user, so subtracting it scrolls
            // up. For example, offset 300 with Delta 120 scrolls to 180.
            this.scrollViewer.ScrollToVerticalOffset(offset - vc);
        }

        private void InitUI()
        {
            this.BindingDisease();
            this.BindingFood();
            // Each box is set both ways from its flag bit, so any checked state from the markup is
            // overwritten by the query.
            if ((queryCondition.MeatQuery & RecipleQuery.MeatQueryEnum.Meat) != 0)
            {
                this.meatCheckBox.IsChecked = true;
            }
            else
            {
                this.meatCheckBox.IsChecked = false;
            }
            if ((queryCondition.MeatQuery & RecipleQuery.MeatQueryEnum.NO_Meat) != 0)
            {
                this.nMeatCheckBox.IsChecked = true;
            }
            else
            {
                this.nMeatCheckBox.IsChecked = false;
            }

            if ((queryCondition.TimeType & RecipleTimeType.BREAKFAST) != 0)
            {
                this.breakFastCheckBox.IsChecked = true;
            }
            else
            {
                this.breakFastCheckBox.IsChecked = false;
            }
            if ((queryCondition.TimeType & RecipleTimeType.LUNCH) != 0)
            {
                this.lunchCheckBox.IsChecked = true;
            }
            else
            {
                this.lunchCheckBox.IsChecked = false;
            }
            if ((queryCondition.TimeType & RecipleTimeType.SUPPER) != 0)
            {
                this.supperCheckBox.IsChecked = true;
            }
            else
            {
                this.supperCheckBox.IsChecked = false;
            }
            if ((queryCondition.SoupQuery & RecipleQuery.SoupQueryEnum.Soup) != 0)
            {
                this.soupCheckBox.IsChecked = true;
            }
            else
            {
                this.soupCheckBox.IsChecked = false;
            }
            if ((queryCondition.SoupQuery & RecipleQuery.SoupQueryEnum.NO_Soup) != 0)
            {
                this.nSoupCheckBox.IsChecked = true;
            }
            else
            {
                this.nSoupCheckBox.IsChecked = false;
            }
        }

        /// <summary>
        /// Each disease becomes a CheckItem holding its id and name. The new collection replaces
        /// the list's ItemsSource, so checks made on any earlier source are lost.
        /// </summary>
        private void BindingDisease()
        {
            CheckItemCollection items = new CheckItemCollection();
            CheckItem item;
            DiseaseManager diseaseManager = new DiseaseManager();
            Collection<Disease> allDisease = diseaseManager.GetAllDisease();

            foreach (Disease disease in allDisease)
            {
                item = new CheckItem();
                item.Id = disease.DiseaseId;
                item.Name = disease.DiseaseName;
                items.Add(item);
            }
            this.diseaseListView.ItemsSource = items;
        }

        /// <summary>
        /// Works the same way as BindingDisease, using the food list from FoodManager.
        /// </summary>
        private void BindingFood()
        {
            CheckItemCollection items = new CheckItemCollection();
            CheckItem item;
            foreach (Food food in new FoodManager().GetAllFood())
            {
                item = new CheckItem();
                item.Id = food.FoodId;
                item.Name = food.FoodName;
                items.Add(item);
            }
            this.foodListView.ItemsSource = items;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Each extract step writes a separate part of the query, so their order does not matter,
        /// but all of them must run before Close.
        /// </summary>
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.ExtractDiseaseIds();  
            this.ExtractAvoidFoodIds();
            queryCondition.MeatQuery = this.ExtractMeat();
            queryCondition.SoupQuery = this.ExtractSoup();
            queryCondition.TimeType = this.ExtractTimeTyple();
            this.Close();
        }

        private void ExtractDiseaseIds()
        {
            // The existing list is cleared and refilled rather than replaced, so any other holder
            // of the same list object also sees the new ids.
            if (queryCondition.DiseaseIds != null)
            {
                queryCondition.DiseaseIds.Clear();
            }
            Collection<CheckItem> items = diseaseListView.SelectedItems;
            if (items != null)
            {
                foreach (CheckItem item in items)
                {
                    queryCondition.DiseaseIds.Add(item.Id);
                }

            }
        }

        /// <summary>
        /// Works like ExtractDiseaseIds, filling AvoidFoodIds from the checked foods.
        /// </summary>
        private void ExtractAvoidFoodIds()
        {
            if (queryCondition.AvoidFoodIds != null)
            {
                queryCondition.AvoidFoodIds.Clear();
            }
            Collection<CheckItem> items = foodListView.SelectedItems;
            if (items != null)
            {
                foreach (CheckItem item in items)
                {
                    queryCondition.AvoidFoodIds.Add(item.Id);
                }
            }
        }

        private RecipleQuery.SoupQueryEnum ExtractSoup()
        {
            // Starts from SoupBegin and ORs in one bit for each checked box. With both boxes
            // checked both bits are set; with neither, only SoupBegin remains. An indeterminate
            // (null) box adds nothing.
            RecipleQuery.SoupQueryEnum result = RecipleQuery.SoupQueryEnum.SoupBegin;
            if (soupCheckBox.IsChecked != null)
            {
                if (this.soupCheckBox.IsChecked == true)
                {
                    result |= RecipleQuery.SoupQueryEnum.Soup;
                }
            }
            if (nSoupCheckBox.IsChecked != null)
            {
                if (this.nSoupCheckBox.IsChecked == true)
                {
                    result |= RecipleQuery.SoupQueryEnum.NO_Soup;
                }
            }
            return result;
        }

        private RecipleQuery.MeatQueryEnum ExtractMeat()
        {
            // Works the same way as ExtractSoup: MeatBegin plus the Meat and NO_Meat bits for the
            // checked boxes.
            RecipleQuery.MeatQueryEnum result = RecipleQuery.MeatQueryEnum.MeatBegin;
            if (meatCheckBox.IsChecked != null)
            {
                if (this.meatCheckBox.IsChecked == true)
                {
                    result |= RecipleQuery.MeatQueryEnum.Meat;
                }
            }
            if (nMeatCheckBox.IsChecked != null)
            {
                if (this.nMeatCheckBox.IsChecked == true)
                {
                    result |= RecipleQuery.MeatQueryEnum.NO_Meat;
                }
            }
            return result;
        }

        private RecipleTimeType ExtractTimeTyple()
        {
            // Follows the same pattern with three boxes. For example, checking breakfast and
            // supper gives TIMEBEGIN | BREAKFAST | SUPPER.
            RecipleTimeType result = RecipleTimeType.TIMEBEGIN;
            if (breakFastCheckBox.IsChecked != null)
            {
                if (this.breakFastCheckBox.IsChecked == true)
                {
                    result |= RecipleTimeType.BREAKFAST;
                }
            }
            if (lunchCheckBox.IsChecked != null)
            {
                if (this.lunchCheckBox.IsChecked == true)
                {
                    result |= RecipleTimeType.LUNCH;
                }
            }
            if (supperCheckBox.IsChecked != null)
            {
                if (this.supperCheckBox.IsChecked == true)
                {
                    result |= RecipleTimeType.SUPPER;
                }
            }
            return result;
        }

        /// <summary>
        /// Closes without writing back, so the query keeps the values it had before the dialog
        /// opened.
        /// </summary>
        private void cancelBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


    }
}
