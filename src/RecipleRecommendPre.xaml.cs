/*
 * A user control that fills its date list with the seven days before today and subscribes to
 * clicks on that list. It also implements IRecommandRecipleObserver.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DataEntity;

namespace RecipleModule
{
    /// <summary>
    /// 推荐菜谱展示层
    /// </summary>
    public partial class RecipleRecommendPre : UserControl, IRecommandRecipleObserver
    {
        #region Constructor
        public RecipleRecommendPre()
        {
            InitializeComponent();
            this.dateTimeList.DateListClicked += new EventHandler<DateListMouseEventArgs>(DateTimeChanged);
            BindDateTime();
        }
        #endregion

        #region DateListView Methods

        private void BindDateTime()
        {
            DateItem date;
            TimeSpan t;
            DateItemCollection dateTimeCollection = new DateItemCollection();
            // i runs from 1 to 7, so the list goes from yesterday back to a week ago, and today is
            // never included.
            for (int i = 1; i < 8; i++)
            {
                t = new TimeSpan(i, 0, 0, 0);
                date = new DateItem();
                // DateTime.Today has a zero time of day, so each entry is a midnight date.
                date.DateTime = DateTime.Today.Subtract(t);
                // The name is the month and day numbers, each followed by its character, with no
                // leading zeros and no year.
                date.DateName = date.DateTime.Month.ToString() + "月" + date.DateTime.Day.ToString() + "日";
                // Only the first entry, yesterday, starts out selected.
                if (1 == i)
                {
                    date.IsSelected = true;
                }
                else
                {
                    date.IsSelected = false;
                }
                dateTimeCollection.Add(date);
            }
            this.dateTimeList.ItemsSource = dateTimeCollection;
        }

        private void DateTimeChanged(object sender, DateListMouseEventArgs e)
        {
        }
        #endregion

        #region IRecommandRecipleObserver Methods

        public void AddRecommandReciple(RecipleBook recommandRecipleBook, Reciple reciple)
        {
        }

        #endregion

        private void breakfastAddFoodBtn_Click(object sender, RoutedEventArgs e)
        {
            
        }
    }
}
