/*
 * User control that lists recipes twenty at a time. Paging works by recipe id: the last id on a
 * page becomes RecipleIdBegin for the next page, and a stack of earlier start ids lets Previous
 * step back. Loading, searching and both paging links update one shared RecipleQuery and then call
 * BindingReciple, which fetches the page, binds the list and enables the links. Typing in the food
 * box fills its drop-down with matching food names, and double-clicking a recipe opens its full
 * detail.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RecipleModule
{
    /// <summary>
    /// RecipleArea.xaml 的交互逻辑
    /// </summary>
    public partial class RecipleArea : UserControl
    {
        /// <summary>
        /// Page size, copied into currentQuery.CounOfPage on load and on each search.
        /// </summary>
        const int CounOfPage = 20;
        /// <summary>
        /// 光标
        /// </summary>
        Cursor oldCursor;
        //餐谱列表
        Collection<Reciple> reciples;
        //RecipleManager
        RecipleManager recipleManager;
        //餐谱列表开始的Id
        int recipleIdBegin;
        //餐谱列表开始之前的Id
        Collection<int> recipleIdPreBegin;
        //餐谱当前页
        int currentPage;
        //当前的查询条件
        RecipleQuery currentQuery;
        //外部提供食物名查询
        FoodManager foodManager;
        //旧的食物名
        string oldFoodName;

        public RecipleArea()
        {
            InitializeComponent();
            // One query object is kept for the life of the control, so filters set on it stay in
            // place across searches and pages.
            currentQuery = new RecipleQuery();
            currentPage = 1;
            reciples = null;
            recipleIdBegin = 0;
            recipleIdPreBegin = new Collection<int>();
            recipleManager = new RecipleManager();

            this.recipleListView.DoubleClick += new EventHandler<RecipleListDoubleClickEventArgs>(RecipleMouseDoubleClick);
            this.nextPageLable.MouseClicked += new EventHandler<MouseButtonEventArgs>(NextLabelMouseClicked);
            this.prePageLable.MouseClicked += new EventHandler<MouseButtonEventArgs>(PreLabelMouseClicked);
        }

        //绑定餐谱
        void BindingReciple()
        {
            // The last id is kept only when the page has rows. An empty or null result leaves
            // recipleIdBegin at its previous value.
            reciples = recipleManager.GetReciples(currentQuery);
            if (reciples != null && reciples.Count > 0)
            {
                recipleIdBegin = reciples[reciples.Count - 1].RecipleId;
            }

            this.recipleListView.ItemsSource = reciples;
            bool hasNextPage = false;
            // Next is enabled only when a full page came back. For example, 20 of 20 enables it
            // even if nothing remains, so a click may then bring an empty page, while 7 rows
            // disable it.
            if (reciples != null && reciples.Count == currentQuery.CounOfPage)
            {
                hasNextPage = true;
            }
            RefreshUI(hasNextPage);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (reciples != null)
            {
                reciples.Clear();
            }
            // Each Loaded event puts the list back on page 1 with a fresh start id, keeping the
            // rest of the query.
            currentQuery.RecipleIdBegin = 0;
            currentQuery.CounOfPage = RecipleArea.CounOfPage;
            currentPage = 1;

            BindingReciple();
        }

        private void SearchOther_Click(object sender, RoutedEventArgs e)
        {
            // The dialog receives currentQuery. The selected disease and food ids are turned into
            // objects that carry only their ids, to mark what is already chosen.
            OtherConditionWindow window = new OtherConditionWindow(currentQuery);
            if (currentQuery.DiseaseIds != null)
            {
                Collection<Disease> list = new Collection<Disease>();
                foreach (int id in currentQuery.DiseaseIds)
                {
                    Disease disease = new Disease();
                    disease.DiseaseId = id;
                    list.Add(disease);
                }
                window.SelectedDisease = list;
            }
            if (currentQuery.AvoidFoodIds != null)
            {
                Collection<Food> selectedFood = new Collection<Food>();
                Food food;

                foreach (int id in currentQuery.AvoidFoodIds)
                {
                    food = new Food();
                    food.FoodId = id;
                    selectedFood.Add(food);
                }
                window.SelectedFood = selectedFood;
            }
            window.ShowDialog();
        }

        //菜谱预览
        private void RecipleMouseDoubleClick(object sender, RecipleListDoubleClickEventArgs e)
        {
            // Uses the list's selected item rather than the event data, and does nothing if no
            // item is selected. The full recipe is fetched by id before the detail dialog opens.
            Reciple reciple = this.recipleListView.SelectedItem;
            if (reciple != null)
            {
                Reciple recipleDetail = recipleManager.GetRecipleFull(reciple.RecipleId);
                RecipleDetail window = new RecipleDetail(recipleDetail);
                window.ShowDialog();
            }
        }

        //查询按钮事件
        private void searchBtn_Click(object sender, RoutedEventArgs e)
        {
            // A new search resets paging to page 1 and start id 0. FoodName is the trimmed box
            // text and may be empty.
            currentPage = 1;
            recipleIdBegin = 0;
            currentQuery.FoodName = this.foodCombox.Text.Trim();
            currentQuery.RecipleIdBegin = 0;
            currentQuery.CounOfPage = RecipleArea.CounOfPage;

            BindingReciple();
        }

        //下一页
        private void NextLabelMouseClicked(object sender, MouseButtonEventArgs e)
        {
            if (reciples != null && reciples.Count > 0)
            {
                // Pushes the current page's first id minus one, which Previous pops back into
                // RecipleIdBegin to rebuild this page. For example, a page showing ids 41 to 60
                // pushes 40.
                recipleIdPreBegin.Add(reciples[0].RecipleId - 1);
            }
            currentPage++;
            // The next page starts from the last id of the current page, as recorded by
            // BindingReciple.
            currentQuery.RecipleIdBegin = recipleIdBegin;
            BindingReciple();
        }

        //上一页
        private void PreLabelMouseClicked(object sender, MouseButtonEventArgs e)
        {
            currentPage--;
            // Pops the start id most recently pushed by Next. RefreshUI enables this link only
            // past page 1.
            currentQuery.RecipleIdBegin = recipleIdPreBegin[recipleIdPreBegin.Count - 1];
            recipleIdPreBegin.RemoveAt(recipleIdPreBegin.Count - 1);
            BindingReciple();
        }

        private void RefreshUI(bool hasNextPage)
        {
            this.nextPageLable.IsEnabled = hasNextPage;
            if (currentPage > 1)
            {
                this.prePageLable.IsEnabled = true;
            }
            else
            {
                this.prePageLable.IsEnabled = false;
            }
        }

        private void foodCombox_KeyUp(object sender, KeyEventArgs e)
        {
            //检查是否需要查询
            if (oldFoodName == this.foodCombox.Text.Trim())
            {
                return;
            }
        
            // Reached only when the trimmed text has changed. Old suggestions are cleared first,
            // and an empty box stops there without a lookup.
            this.foodCombox.Items.Clear();
            if (String.IsNullOrEmpty(this.foodCombox.Text))
            {
                oldFoodName = string.Empty;
                return;
            }

            

            if (foodManager == null)
            {
                // Created on the first lookup and reused after that.
                foodManager = new FoodManager();
            }
            Collection<Food> foods = foodManager.GetFoodByName(this.foodCombox.Text.Trim());

            if (foods != null)
            {
                foreach (Food food in foods)
                {
                    this.foodCombox.Items.Add(food.FoodName);
                }
            }

            // Remembers the trimmed text so that keys which do not change it, such as the arrow
            // keys, skip the lookup.
            oldFoodName = this.foodCombox.Text.Trim();
        }

        private void Image_MouseEnter(object sender, MouseEventArgs e)
        {
            // Saves the cursor so that MouseLeave can restore it.
            oldCursor = this.Cursor;
            this.Cursor = System.Windows.Input.Cursors.Hand;
        }

        private void Image_MouseLeave(object sender, MouseEventArgs e)
        {
            this.Cursor = oldCursor;
        }

        private void foodCombox_MouseEnter(object sender, MouseEventArgs e)
        {
            this.foodCombox.IsDropDownOpen = true;
        }
    }
}
