/*
 * Shows the recommended breakfast, lunch and supper recipes for one of the next seven days. The
 * user can regenerate, add, delete and open them, and can total the food needed over a date range.
 * The field currentDate is set by BindDateTime and by clicks on the date list, and it is the day
 * every meal button acts on. Each meal keeps a RecipleCollection bound as its list's ItemsSource
 * and a count property whose setter raises PropertyChanged; whenever a collection is replaced,
 * ItemsSource is reassigned. A select button stores this control as the observer in StateContainer
 * and opens the recipe view, and AddRecommandReciple is the callback for that route.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using Microsoft.Win32;
using System.IO;


namespace RecipleModule
{
    /// <summary>
    /// RecipleRecommendAfter.xaml 的交互逻辑
    /// </summary>
    public partial class RecipleRecommendAfter : UserControl, System.ComponentModel.INotifyPropertyChanged, IRecommandRecipleObserver
    {
        /// <summary>
        /// This is set the first time the control becomes visible, so tomorrow's recipes are loaded
        /// only on the first show.
        /// </summary>
        bool hasLoaded;
        Collection<Staple> staples;
        /// <summary>
        /// This holds the family factor from Utility.GetFamilyNumber. It is set in
        /// foodStatidticsBtn_Click before ConvertToFoodStatisticsItems reads it, so that method
        /// depends on this order.
        /// </summary>
        float familyNumber;
        /// <summary>
        /// This is the day the meal buttons act on. It starts as tomorrow and then follows the date
        /// list.
        /// </summary>
        DateTime currentDate;
        RecipleManager recipleManager;
        RecommandRecipleManager recommandRecipleManager;
        RecipleCollection breakFastItems;
        public RecipleCollection BreakFastItems
        {
            get { return breakFastItems; }
            set { breakFastItems = value; }
        }
        /// <summary>
        /// This is kept in step with the breakfast collection by hand: every add, remove or reload
        /// sets it, and its setter raises PropertyChanged.
        /// </summary>
        int breakFastCount;
        public int BreakFastCount
        {
            get { return breakFastCount; }
            set { breakFastCount = value; OnPropertyChanged("BreakFastCount"); }
        }
        RecipleCollection lunchItems;
        public RecipleCollection LunchItems
        {
            get { return lunchItems; }
            set { lunchItems = value; }
        }
        int lunchCount;
        public int LunchCount
        {
            get { return lunchCount; }
            set { lunchCount = value; OnPropertyChanged("LunchCount"); }
        }
        RecipleCollection supperItems;
        public RecipleCollection SupperItems
        {
            get { return supperItems; }
            set { supperItems = value; }
        }
        int supperCount;
        public int SupperCount
        {
            get { return supperCount; }
            set { supperCount = value; OnPropertyChanged("SupperCount"); }
        }
        public RecipleRecommendAfter()
        {
            hasLoaded = false;
            //InitializeComponent()函数把事先写好的xaml中的布局加载到该控件中
            InitializeComponent();
            // Event wiring and BindDateTime use controls created by InitializeComponent, so they
            // must come after it.
            dateTimeList.DateListClicked += new EventHandler<DateListMouseEventArgs>(DateTimeChanged); ;
            BindDateTime();
            // The collections exist before any date is bound, so AddRecommandReciple and the
            // delete buttons always have a collection to work on.
            breakFastItems = new RecipleCollection();
            lunchItems = new RecipleCollection();
            supperItems = new RecipleCollection();
            recommandRecipleManager = new RecommandRecipleManager();
            recipleManager = new RecipleManager();
            breakfastListView.DoubleClick += new EventHandler<RecipleListDoubleClickEventArgs>(BreakfastMouseDoubleClick);
            lunchListView.DoubleClick += new EventHandler<RecipleListDoubleClickEventArgs>(LunchMouseDoubleClick);
            supperListView.DoubleClick += new EventHandler<RecipleListDoubleClickEventArgs>(SupperMouseDoubleClick);
        }

        #region 绑定数据
        private  void BindDateTime()
        {
            DateItem dateItem;
            TimeSpan timeSpan;
            DateItemCollection dateCollection = new DateItemCollection();
            // This builds seven entries, from tomorrow (day 1) to seven days ahead; today itself
            // is not offered.
            for (int day = 1;day < 8 ;day ++)
            {
                timeSpan = new System.TimeSpan(day, 0, 0, 0);
                dateItem = new DateItem();
                dateItem.DateTime = DateTime.Today.Add(timeSpan);
                // The label is the month and day numbers without leading zeros, each followed by
                // its Chinese unit character.
                dateItem.DateName = dateItem.DateTime.Month.ToString() + "月" + dateItem.DateTime.Day.ToString() + "日";
                if(1 == day)
                {
                    dateItem.IsSelected = true;
                    // Tomorrow is preselected and becomes the first currentDate. This matches the
                    // date loaded on first visibility.
                    currentDate = dateItem.DateTime;
                }
                else
                {
                    dateItem.IsSelected = false;
                }
                dateCollection.Add(dateItem);
                // The combo boxes hold short date text in the current culture.
                // foodStatidticsBtn_Click parses it back with Convert.ToDateTime, which relies on
                // the same culture.
                beginDateCombox.Items.Add(dateItem.DateTime.ToShortDateString());
                endDateCombox.Items.Add(dateItem.DateTime.ToShortDateString());
            }
            dateTimeList.ItemsSource = dateCollection;
            beginDateCombox.SelectedIndex = 0;
            // The default statistics range is the whole week, from the first entry to the last.
            endDateCombox.SelectedIndex = endDateCombox.Items.Count - 1;
        }
        private void BindingRecommandReciple(DateTime date)
        {            
            // The old collections are emptied before the fields are pointed at fresh ones from
            // ToRecipleCollection.
            breakFastItems.Clear();
            lunchItems.Clear();
            supperItems.Clear();
            Collection<Reciple> reciples;
            reciples = recommandRecipleManager.GetBreakfast(date);
            breakFastItems = ToRecipleCollection(reciples);
            reciples = recommandRecipleManager.GetLunch(date);
            lunchItems = ToRecipleCollection(reciples);
            reciples = recommandRecipleManager.GetSupper(date);
            supperItems = ToRecipleCollection(reciples);
            if(breakFastItems != null)
            {
                BreakFastCount = breakFastItems.Count;
            }
            else
            {
                BreakFastCount = 0;
            }
            if(lunchItems != null)
            {
                LunchCount = lunchItems.Count;
            }
            else
            {
                LunchCount = 0;
            }
            if(supperItems != null)
            {
                SupperCount = supperItems.Count;
            }
            else
            {
                SupperCount = 0;
            }
            // ItemsSource must be reassigned because the fields now hold new collection objects;
            // otherwise the lists would keep showing the old ones.
            breakfastListView.ItemsSource = breakFastItems;
            lunchListView.ItemsSource = lunchItems;
            supperListView.ItemsSource = supperItems;
        }
       

        /// <summary>
        /// Merges one recipe's foods into foodStatistics, keyed by FoodName, and adds each food's
        /// Weight times the familyNumber parameter, which shadows the field. Example: with factor
        /// 2.5, two recipes that each hold 100 of the same food give 250 and then 500. Null
        /// arguments leave the statistics unchanged.
        /// </summary>
        private void ConvertFoodToFoodStatisticsItem(FoodStatisticsCollection foodStatistics, Collection<RecipleFood> foods, float familyNumber)
        {
           
            if (foodStatistics == null || foods == null)
            {
                return;
            }
            bool ishasFood = false;
            CFile cfile = new CFile();
            foreach (RecipleFood food in foods)
            {
                ishasFood = false;
                // This is a linear search by name, so each food costs one pass over the items
                // gathered so far.
                foreach (FoodStatisticsItem foodStatisticsItem in foodStatistics)
                {
                    if (foodStatisticsItem.FoodName == food.FoodName)
                    {
                        ishasFood = true;
                        foodStatisticsItem.Weight = foodStatisticsItem.Weight + food.Weight * familyNumber;
                        break;
                    }
                }
                if (!ishasFood)
                {
                    FoodStatisticsItem newFoodStatisticsItem = new FoodStatisticsItem();
                    newFoodStatisticsItem.FoodName = food.FoodName;
                    newFoodStatisticsItem.Weight = food.Weight * familyNumber;
                    // The image is looked up only when a name is first seen, from the picture
                    // directory plus FoodId plus the image extension. Later foods with the same
                    // name keep that image, and a missing file falls back to the default image.
                    string foodImagePath = EnvironmentContainer.FoodPictureDirectory + food.FoodId.ToString() + EnvironmentContainer.ImageExtention;
                    if (File.Exists(foodImagePath))
                    {
                        newFoodStatisticsItem.FoodImage = cfile.LoadImage(foodImagePath);
                    }
                    else
                    {
                        newFoodStatisticsItem.FoodImage = EnvironmentContainer.DefaultFoodImage;
                    }

                    foodStatistics.Add(newFoodStatisticsItem);
                }
            }
        }
        #endregion
        #region 转换
        /// <summary>
        /// 把Reciple的集合转换RecipleCollection
        /// </summary>
        /// <param name="recipleParam"></param>
        /// <returns></returns>
        private RecipleCollection ToRecipleCollection(Collection<Reciple> recipleParam)
        {
            // This always returns a collection, empty for null or empty input. It copies only id,
            // name, picture path, image and the multiply flag into new Reciple objects.
            RecipleCollection reciple = new RecipleCollection();
            if (recipleParam != null && recipleParam.Count > 0)
            {
                Reciple r;
                foreach (Reciple recipl in recipleParam)
                {
                    r = new Reciple();
                    r.RecipleId = recipl.RecipleId;
                    r.RecipleName = recipl.RecipleName;
                    r.PicturePath = recipl.PicturePath;
                    r.RecipleImage = recipl.RecipleImage;
                    r.IsNeedMultiplyFamilyCount = recipl.IsNeedMultiplyFamilyCount;
                    reciple.Add(r);
                }
            }
            return reciple;
        }
        #endregion

        #region 触发的方法
        private void DateTimeChanged(object sender, DateListMouseEventArgs e)
        {
            // The lists are reloaded before currentDate changes; every later meal button then acts
            // on the clicked date.
            BindingRecommandReciple(e.DateTime);
            currentDate = e.DateTime;
        }

        private void foodStatidticsBtn_Click(object sender, RoutedEventArgs e)
        {
            if (beginDateCombox.SelectedItem == null || endDateCombox.SelectedItem == null)
            {
                MessageBox.Show("请选择统计时间");
                return;
            }
            FamilyManager familyManager = new FamilyManager();
            Collection<Family> familyMembers = familyManager.GetFamily();
            // With no family members the handler returns without a message and no window opens.
            if (familyMembers == null || familyMembers.Count <= 0)
            {
                return;
            }
            // This is stored in the field rather than a local because ConvertToFoodStatisticsItems
            // reads it from there.
            familyNumber = Utility.GetFamilyNumber(familyMembers);
            RecipleDA recipleDA = new RecipleDA();
            staples = recipleDA.GetStaple();
            FoodDA foodDA = new FoodDA();
            FoodStatisticsCollection foodStatistics = new FoodStatisticsCollection();

           DateTime beginDate=Convert.ToDateTime( beginDateCombox.SelectedItem.ToString());
           DateTime endDate = Convert.ToDateTime(endDateCombox.SelectedItem.ToString());
                // Breakfast foods are always scaled by familyNumber here. Lunch and supper go
                // through ConvertToFoodStatisticsItems, which uses 1 for recipes whose
                // IsNeedMultiplyFamilyCount is false.
                Collection<Reciple> recipleBreakfast = recommandRecipleManager.GetBreakfast(beginDate, endDate);
                if (recipleBreakfast != null && recipleBreakfast.Count > 0)
                {
                    Collection<RecipleFood> foods;
                    foreach (Reciple reciple in recipleBreakfast)
                    {
                        foods = foodDA.GetFoodByRecipleId(reciple.RecipleId);
                        ConvertFoodToFoodStatisticsItem(foodStatistics, foods, familyNumber);
                    }
                }
            Collection<Reciple> recipleLunch = recommandRecipleManager.GetLunch(beginDate, endDate);
            ConvertToFoodStatisticsItems(foodStatistics, recipleLunch);
            Collection<Reciple> recipleSupper = recommandRecipleManager.GetSupper(beginDate, endDate);
            ConvertToFoodStatisticsItems(foodStatistics, recipleSupper);
            FoodStatisticsWindow foodStatisticsWindow = new FoodStatisticsWindow(foodStatistics);
            // The title joins the two combo texts with a dash and then the heading text.
            foodStatisticsWindow.Title = beginDateCombox.Text.Trim()+" - "+endDateCombox.Text.Trim()+"需要的食物";
            foodStatisticsWindow.ShowDialog();
        }

        private void ConvertToFoodStatisticsItems(FoodStatisticsCollection foodStatistics, Collection<Reciple> reciples)
        {
            if (foodStatistics == null || reciples == null)
            {
                return;
            }
            if (reciples.Count > 0)
            {
                FoodDA foodDA = new FoodDA();               
                Collection<RecipleFood> foods;
                foreach (Reciple reciple in reciples)
                {
                    foods = foodDA.GetFoodByRecipleId(reciple.RecipleId);
                    // Recipes without IsNeedMultiplyFamilyCount count once whatever the family
                    // size. With familyNumber 3, 100 of a food adds 300 if the flag is set and 100
                    // if it is not.
                    if (reciple.IsNeedMultiplyFamilyCount)
                    {
                        ConvertFoodToFoodStatisticsItem(foodStatistics, foods, familyNumber);
                    }
                    else
                    {
                        ConvertFoodToFoodStatisticsItem(foodStatistics, foods, 1);
                    }
                } 
            }
        }
        #endregion

        #region 属性变化
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            // An empty name is dropped and no event is raised.
            if (string.IsNullOrEmpty(propertyName))
            {
                return;
            }

            this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #region IRecommandRecipleObserver 成员
        /// <summary>
        /// 添加菜谱到推荐
        /// </summary>
        /// <param name="recommandRecipleBook"></param>
        /// <param name="reciple"></param>
        public void AddRecommandReciple(RecipleBook recommandRecipleBook, Reciple reciple)
        {
            // Only the three meal types are handled, and any other RecipleTimeType on the book is
            // ignored. The recipe goes into the collection currently bound for that meal, and the
            // count rises by one.
            switch (recommandRecipleBook.RecipleTimeType)
            {
                case RecipleTimeType.BREAKFAST:
                    breakFastItems.Add(reciple);
                    BreakFastCount = breakFastCount + 1;                    
                    break;
                case RecipleTimeType.LUNCH:
                    lunchItems.Add(reciple);
                    LunchCount = lunchCount + 1;     
                    break;
                case RecipleTimeType.SUPPER:
                    supperItems.Add(reciple);
                    SupperCount = supperCount + 1; 
                    break;
            }
        }

        private void RecipleAfter_Loaded(object sender, RoutedEventArgs e)
        {
           
        }

        private void breakfastRemmendBtn_Click(object sender, RoutedEventArgs e)
        {
            // Stored breakfast recommendations for currentDate are deleted before a new set is
            // generated, so the day keeps only the new set.
            recommandRecipleManager.DeleteRecommandReciple(currentDate, RecipleTimeType.BREAKFAST);
            breakFastItems.Clear();
            Collection<Reciple> reciples = recommandRecipleManager.StartRecommendBreakfast(currentDate);
            // The new collection replaces the old one, so the count and ItemsSource are updated
            // below.
            breakFastItems = ToRecipleCollection(reciples);
            if (breakFastItems != null)
            {
                BreakFastCount = breakFastItems.Count;
            }
            else
            {
                BreakFastCount = 0;
            }
            breakfastListView.ItemsSource = breakFastItems;
        }

        private void lunchRemmendBtn_Click(object sender, RoutedEventArgs e)
                    
        {
            // Same order as breakfast: delete the stored lunch set for currentDate, generate a new
            // one, replace the collection and rebind.
            recommandRecipleManager.DeleteRecommandReciple(currentDate, RecipleTimeType.LUNCH); 
            lunchItems.Clear();
            Collection<Reciple> reciples = recommandRecipleManager.StartRecommendLunch(currentDate);            
            lunchItems = ToRecipleCollection(reciples);
            if(lunchItems != null)
            {
                LunchCount = lunchItems.Count;
            }
            else
            {
                LunchCount = 0;
            }
            lunchListView.ItemsSource = lunchItems;           
        }
       

        private void supperRemmendBtn_Click(object sender, RoutedEventArgs e)
        {          
            // Same order for supper: delete the stored set, generate, replace and rebind.
            recommandRecipleManager.DeleteRecommandReciple(currentDate, RecipleTimeType.SUPPER);
            supperItems.Clear();
            Collection<Reciple> reciples = recommandRecipleManager.StartRecommendSupper(currentDate);
            supperItems = ToRecipleCollection(reciples);
            if (supperItems != null)
            {
                SupperCount = supperItems.Count;
            }
            else
            {
                SupperCount = 0;
            }
            supperListView.ItemsSource = supperItems;
        }
        private void breakfastSelectBtn_Click(object sender, RoutedEventArgs e)
        {
            // These StateContainer values tell the recipe view which date and meal to add to and
            // which observer to call back. ShowReciple comes last, after all of them are set.
            StateContainer.Instance.NeedRecommandReciple = true;
            StateContainer.Instance.RecommandDateTime = currentDate;
            StateContainer.Instance.RecipleTimeType = RecipleTimeType.BREAKFAST;
            StateContainer.Instance.RecommandRecipleObserver = this;
            StateContainer.Instance.MainWindowObserver.ShowReciple();
        }
        private void lunchSelectBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same hand-off as breakfast, but for lunch.
            StateContainer.Instance.NeedRecommandReciple = true;
            StateContainer.Instance.RecommandDateTime = currentDate;
            StateContainer.Instance.RecipleTimeType = RecipleTimeType.LUNCH;
            StateContainer.Instance.RecommandRecipleObserver = this;
            StateContainer.Instance.MainWindowObserver.ShowReciple();
        }

        private void supperSelectBtn_Click(object sender, RoutedEventArgs e)
        {
            // Same hand-off for supper.
            StateContainer.Instance.NeedRecommandReciple = true;
            StateContainer.Instance.RecommandDateTime = currentDate;
            StateContainer.Instance.RecipleTimeType = RecipleTimeType.SUPPER;
            StateContainer.Instance.RecommandRecipleObserver = this;
            StateContainer.Instance.MainWindowObserver.ShowReciple();
        }

        private void breakfastDeleteBtn_Click(object sender, RoutedEventArgs e)
        {
            // SelectedItem on this list view is typed Reciple, so no cast is needed; a null means
            // nothing is selected.
            Reciple reciple = breakfastListView.SelectedItem;
            if (reciple == null)
            {
                MessageBox.Show("请选择菜谱");
                return;
            }
            // The item is removed from the list and the count lowered before the stored
            // recommendation for this date, meal and recipe id is deleted.
            breakFastItems.Remove(reciple);
            BreakFastCount = breakFastCount - 1;
            recommandRecipleManager.DeleteRecommandReciple(currentDate, RecipleTimeType.BREAKFAST, reciple.RecipleId);
        }

        private void lunchDeleteBtn_Click(object sender, RoutedEventArgs e)
        {
            Reciple reciple = lunchListView.SelectedItem;
            if (reciple == null)
            {
                MessageBox.Show("请选择菜谱");
                return;
            }
            lunchItems.Remove(reciple);
            LunchCount = lunchCount - 1;
            recommandRecipleManager.DeleteRecommandReciple(currentDate, RecipleTimeType.LUNCH, reciple.RecipleId);
        }

        private void supperDeleteBtn_Click(object sender, RoutedEventArgs e)
        {
            Reciple reciple = supperListView.SelectedItem;
            if (reciple == null)
            {
                MessageBox.Show("请选择菜谱");
                return;
            }
            supperItems.Remove(reciple);
            SupperCount = supperCount - 1;
            recommandRecipleManager.DeleteRecommandReciple(currentDate, RecipleTimeType.SUPPER, reciple.RecipleId);
        }
        #endregion

        private void RecipleAfter_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                // Tomorrow, the same day BindDateTime preselects, is loaded only the first time
                // the control becomes visible. Later shows keep whatever the user last chose.
                if (!hasLoaded)
                {
                    DateTime date = DateTime.Today.AddDays(1);
                    BindingRecommandReciple(date);
                    hasLoaded = true;
                }
            }
        }


        private void BreakfastMouseDoubleClick(object sender, RecipleListDoubleClickEventArgs e)
        {
            Reciple reciple = breakfastListView.SelectedItem;
            if (reciple != null)
            {
                // List items carry only the fields copied by ToRecipleCollection, so the full
                // recipe is fetched by id before the detail window opens modally.
                Reciple recipleDetail = recipleManager.GetRecipleFull(reciple.RecipleId);
                RecipleDetail recipleDetailWindow = new RecipleDetail(recipleDetail);
                recipleDetailWindow.ShowDialog();
            }
        }

        private void LunchMouseDoubleClick(object sender, RecipleListDoubleClickEventArgs e)
        {
            Reciple reciple = lunchListView.SelectedItem;
            if (reciple != null)
            {
                // Same as breakfast: fetch the full recipe by id and show it modally.
                Reciple recipleDetail = recipleManager.GetRecipleFull(reciple.RecipleId);
                RecipleDetail recipleDetailWindow = new RecipleDetail(recipleDetail);
                recipleDetailWindow.ShowDialog();
            }
        }

        private void SupperMouseDoubleClick(object sender, RecipleListDoubleClickEventArgs e)
        {
            Reciple reciple = supperListView.SelectedItem;
            if (reciple != null)
            {
                // Same detail lookup for the supper list.
                Reciple recipleDetail = recipleManager.GetRecipleFull(reciple.RecipleId);
                RecipleDetail recipleDetailWindow = new RecipleDetail(recipleDetail);
                recipleDetailWindow.ShowDialog();
            }
        }
    }
}
