/*
 * Fills three recipe lists with the breakfast, lunch and supper recommended for today. It asks
 * RecommandRecipleManager once, the first time the control becomes visible. A double click on a
 * dish in any list loads that recipe in full through RecipleManager and shows it in a modal
 * RecipleDetail window.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RecipleModule
{
    /// <summary>
    /// Shows today's recommended breakfast, lunch and supper.
    /// </summary>
    public partial class RecipleRecommendToday : UserControl
    {
        #region data members
        /// <summary>
        /// Set the first time the control becomes visible, so today's meals load once rather
        /// than on every show.
        /// </summary>
        private bool hasLoaded;
        private RecipleManager recipleManager;
        private RecommandRecipleManager recommandRecipleManager;
        #endregion

        #region constructor
        public RecipleRecommendToday()
        {
            hasLoaded = false;
            InitializeComponent();
            recipleManager = new RecipleManager();
            recommandRecipleManager = new RecommandRecipleManager();
            // Handlers are attached after InitializeComponent, which creates the three list
            // fields; all three lists share one handler.
            breakfastListView.DoubleClick += new EventHandler<RecipleListDoubleClickEventArgs>(RecipleMouseDoubleClick);
            lunchListView.DoubleClick += new EventHandler<RecipleListDoubleClickEventArgs>(RecipleMouseDoubleClick);
            supperListView.DoubleClick += new EventHandler<RecipleListDoubleClickEventArgs>(RecipleMouseDoubleClick);
        }
        #endregion

        #region bind data
        private void BindingRecommandReciple()
        {
            // The date is read only when the lists are first bound, and hasLoaded stops any later
            // rebinding, so it is never read again.
            DateTime today = DateTime.Today;
            breakfastListView.ItemsSource = recommandRecipleManager.GetBreakfast(today);
            lunchListView.ItemsSource = recommandRecipleManager.GetLunch(today);
            supperListView.ItemsSource = recommandRecipleManager.GetSupper(today);
        }
        #endregion

        #region handle events
        private void RecipleToday_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // NewValue is true when the control becomes visible; hiding it does nothing.
            if ((bool)e.NewValue)
            {
                if (!hasLoaded)
                {
                    BindingRecommandReciple();
                    hasLoaded = true;
                }
            }
        }

        private void RecipleMouseDoubleClick(object sender, RecipleListDoubleClickEventArgs e)
        {
            Reciple reciple = e.RecipleSelected;
            if (reciple != null)
            {
                // The recipe is fetched again by id for the detail window, and ShowDialog blocks
                // until that window is closed.
                Reciple recipleDetail = recipleManager.GetRecipleFull(reciple.RecipleId);
                RecipleDetail recipleDetailWindow = new RecipleDetail(recipleDetail);
                recipleDetailWindow.ShowDialog();
            }
        }
        #endregion
    }
}
