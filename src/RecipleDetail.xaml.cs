/*
 * Shows one recipe in a window. The constructor stores the Reciple, scales its ingredient amounts
 * by family size when the recipe asks for it, and hands the steps and materials to child controls,
 * while read-only properties expose the rest for data binding. The booking button appears only
 * when StateContainer asks for recommendations; it saves the recipe for the current recommendation
 * date and meal, informs the recommendation list and the main window, then closes. Mouse-wheel
 * events from the child controls are sent on to the outer scrollViewer so the whole page scrolls
 * as one.
 */
using System;

using System.Collections.ObjectModel;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

using System.ComponentModel;

namespace RecipleModule
{
    /// <summary>
    /// RecipleDetail.xaml 的交互逻辑
    /// </summary>
    public partial class RecipleDetail : Window, INotifyPropertyChanged
    {
        #region 成员变量
        /// <summary>
        /// Backs IsShowComment. It starts false and is the only value here that raises
        /// PropertyChanged.
        /// </summary>
        private bool isShowComment;
        /// <summary>
        /// The recipe being shown. The read-only binding properties read straight from it and
        /// return its current values.
        /// </summary>
        private Reciple reciple;
        /// <summary>
        /// 该成员变量决定了这个菜谱是否会被添加到下次推荐中。
        /// </summary>
        private bool destineReciple;
        #endregion

        #region 构造函数
        public RecipleDetail(Reciple reciple)
        {
            this.reciple = reciple;

            isShowComment = false;
            destineReciple = false;

            this.InitializeComponent();
            scrollViewer.CanContentScroll = true;
            this.InitDestineButton();
            // InitializeComponent has to run first, because recipleStepList, scrollViewer,
            // material and destineBtn are created by the markup.
            recipleStepList.SetSteps(reciple.MakeSteps, reciple.RecipleAlias);
            // Scaling runs before the lists are handed to material, so the control receives the
            // family-adjusted amounts. It changes the food and seasoning objects of the passed
            // Reciple in place, so the caller's object keeps the scaled values.
            if (reciple.IsNeedMultiplyFamilyCount)
            {
                float familyNumber = this.GetFamilyNumber();
                this.ChangeFoodWeightAccordingFamily(reciple.Foods, familyNumber);
                this.ChangeSeasoningMaterialWeightAccordingFamily(reciple.TasteMeterail, familyNumber);
            }

            this.material.Foods = reciple.Foods;
            this.material.TasteMaterails = reciple.TasteMeterail;

            //使RecipleMaterial, RecipleStepList能使用scrollViewer进行滚动。
            material.AddHandler(UIElement.MouseWheelEvent,
                new RoutedEventHandler(WindowMouseWheelEvent), true);
            // Passing true as the last argument also registers for handled events, so this handler
            // still runs after an inner control has marked the wheel event handled.
            recipleStepList.AddHandler(UIElement.MouseWheelEvent,
                new RoutedEventHandler(WindowMouseWheelEvent), true);
        }
        #endregion

        #region 事件处理方法
        /// <summary>
        /// 鼠标滚轮事件处理方法。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WindowMouseWheelEvent(object sender, RoutedEventArgs e)
        {
            // The handler is registered only for MouseWheelEvent, so e is a MouseWheelEventArgs. A
            // positive Delta means the wheel turned away from the user, and subtracting it scrolls
            // up: an offset of 300 with a delta of 120 moves to 180.
            MouseWheelEventArgs mouseEventArgs = e as MouseWheelEventArgs;
            double delta = mouseEventArgs.Delta;
            double offset = scrollViewer.VerticalOffset;//上一次滚动后到了某个位置
            scrollViewer.ScrollToVerticalOffset(offset - delta);
        }
        
        /// <summary>
        /// 点击关闭按钮后，关闭该窗口。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 属性
        /// <summary>
        /// These getters pass straight through to the Reciple and raise no change notification, so
        /// later changes to the Reciple are not pushed to bound controls.
        /// </summary>
        public BitmapImage RecipleImage
        {
            get
            {
                return reciple.RecipleImage;
            }
        }

        public String RecipleName
        {
            get
            {
                return reciple.RecipleName;
            }
        }

        public double Energy
        {
            get
            {
                return reciple.Energy;
            }
        }

        public Collection<RecipleDisease> Disease
        {
            get
            {
                return reciple.Disease;
            }
        }

        public Boolean IsShowComment
        {
            get
            {
                return isShowComment;
            }
            set
            {
                // The setter raises PropertyChanged with this property's name so bound elements
                // refresh.
                isShowComment = value;
                this.OnPropertyChanged("IsShowComment");
            }
        }

        public String RecipleEffect
        {
            get
            {
                return reciple.Effect;
            }
        }

        /// <summary>
        /// 当该值为真时，说明要点餐了。
        /// </summary>
        public bool DestineReciple
        {
            get
            {
                return destineReciple;
            }
            // Unlike IsShowComment, setting this value raises no PropertyChanged.
            set
            {
                destineReciple = value;
            }
        }
        #endregion

        #region 与点餐有关的代码
        /// <summary>
        /// Books the shown recipe for the date and meal held in StateContainer. If
        /// AddRecommandReciple throws, the observers are never told and the window stays open.
        /// </summary>
        private void destineBtn_Click(object sender, RoutedEventArgs e)
        {
            //首先修改数据库中的内容
            Collection<RecipleBook> recipleBooks = new Collection<RecipleBook>();
            RecipleBook book = new RecipleBook();
            book.RecipleId = reciple.RecipleId;
            book.DestineDateTime = StateContainer.Instance.RecommandDateTime;
            book.RecipleTimeType = StateContainer.Instance.RecipleTimeType;
            recipleBooks.Add(book);
            MannelRecommandRecipleManager.Instance.AddRecommandReciple(recipleBooks);

            //通过RecommandRecipleObserver通知RecommandRecipleList，刷新UI
            StateContainer.Instance.RecommandRecipleObserver.AddRecommandReciple(book, reciple);

            //通知MainWindow要点亮第二个图标
            StateContainer.Instance.MainWindowObserver.ShowRecommandReciple();

            this.Close();
        }
        #endregion

        #region 与数据的亲疏合量变化有关的代码
        /// <summary>
        /// Loads the family members and lets Utility reduce them to a float multiplier for
        /// ingredient amounts.
        /// </summary>
        private float GetFamilyNumber()
        {
            FamilyManager manager = new FamilyManager();
            Collection<Family> members = manager.GetFamily();
            return Utility.GetFamilyNumber(members);
        }

        private void ChangeFoodWeightAccordingFamily(Collection<RecipleFood> foods, float familyNumber)
        {
            if (foods != null)
            {
                foreach (RecipleFood food in foods)
                {
                    // Multiplies in place, so a weight of 200 with a family number of 2.5 becomes
                    // 500. A null list is skipped.
                    food.Weight *= familyNumber;
                }
            }
        }

        /// <summary>
        /// Seasoning amounts are strings. Only those in which Utility.ExistNumberInString finds a
        /// number are rescaled; any other string is left as it is.
        /// </summary>
        private void ChangeSeasoningMaterialWeightAccordingFamily(Collection<SeasoningMaterial> tasteMaterails, float familyNumber)
        {
            if (tasteMaterails != null)
            {
                float weight = 0;
                String unit = String.Empty;
                foreach (SeasoningMaterial tasteMaterail in tasteMaterails)
                {
                    // Each out call overwrites weight and unit, so no value carries over from one
                    // item to the next.
                    if (Utility.ExistNumberInString(tasteMaterail.SeasoningWeight, out weight, out unit))
                    {
                        weight *= familyNumber;
                        // A weight of 3 becomes "3.00" and 0.5 becomes "0.50".
                        tasteMaterail.SeasoningWeight = weight.ToString("0.00") + unit;
                    }
                }
            }
        }
        #endregion

        #region 私有方法
        private void InitDestineButton()
        {
            // Collapsed is used rather than Hidden, so the missing button takes no layout space.
            if (StateContainer.Instance.NeedRecommandReciple)
            {
                this.destineBtn.Visibility = Visibility.Visible;
            }
            else
            {
                this.destineBtn.Visibility = Visibility.Collapsed;
            }
        }
        #endregion

        #region INotifyPropertyChanged成员

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The null check skips raising the event when no handler is attached.
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        private void OnPropertyChanged(String propertyName)
        {
            // Null or empty names are dropped, so this overload cannot signal that all properties
            // have changed.
            if (!String.IsNullOrEmpty(propertyName))
            {
                this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
