/*
 * Turns clicks from six buttons into one callback that reports which navigation section was
 * chosen. Each click handler follows the same path: if a subscriber is present, it builds a fresh
 * ButtonClickEventArgs, sets one RecipleNavigationStatus value, and calls ButtonClicked with this
 * control as sender. The only state is the stored delegate, which the host assigns after
 * construction so the clicks can reach it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RecipleModule
{
    /// <summary>
    /// RecipleNavigation.xaml 的交互逻辑
    /// </summary>
    public partial class RecipleNavigation : UserControl
    {
        /// <summary>
        /// Stays null until a host assigns a handler; while null, every click is ignored.
        /// </summary>
        private EventHandler<ButtonClickEventArgs> buttonClicked;

        /// <summary>
        /// A plain delegate property, not an event, so assigning replaces any earlier handler,
        /// while += through it reads, combines and writes back, keeping both.
        /// </summary>
        public EventHandler<ButtonClickEventArgs> ButtonClicked
        {
            get { return buttonClicked; }
            set { buttonClicked = value; }
        }

        public RecipleNavigation()
        {
            InitializeComponent();
        }

        private void recipleButton_Click(object sender, RoutedEventArgs e)
        {
            // With no subscriber, the handler returns without creating arguments.
            if (ButtonClicked != null)
            {
                ButtonClickEventArgs arg = new ButtonClickEventArgs();
                // The handlers differ only in this status value, so each button maps to exactly
                // one section.
                arg.CurrentRecipleNavigationStatus = RecipleNavigationStatus.RECIPLE;
                ButtonClicked(this, arg);
            }
        }

        private void recipleRecommendButton_Click(object sender, RoutedEventArgs e)
        {
            if (ButtonClicked != null)
            {
                ButtonClickEventArgs arg = new ButtonClickEventArgs();
                arg.CurrentRecipleNavigationStatus = RecipleNavigationStatus.RECOMMEND_RECIPLE;
                ButtonClicked(this, arg);
            }
        }

        private void dietAnalysisButton_Click(object sender, RoutedEventArgs e)
        {
            if (ButtonClicked != null)
            {
                ButtonClickEventArgs arg = new ButtonClickEventArgs();
                arg.CurrentRecipleNavigationStatus = RecipleNavigationStatus.DIET_ANALYSIS;
                ButtonClicked(this, arg);
            }
        }

        private void shareRecipleButton_Click(object sender, RoutedEventArgs e)
        {
            if (ButtonClicked != null)
            {
                ButtonClickEventArgs arg = new ButtonClickEventArgs();
                arg.CurrentRecipleNavigationStatus = RecipleNavigationStatus.SHARE_RECIPLE;
                ButtonClicked(this, arg);
            }
        }

        private void settingButton_Click(object sender, RoutedEventArgs e)
        {
            if (ButtonClicked != null)
            {
                ButtonClickEventArgs arg = new ButtonClickEventArgs();
                arg.CurrentRecipleNavigationStatus = RecipleNavigationStatus.SETTING;
                ButtonClicked(this, arg);
            }
        }

        private void connectButton_Click(object sender, RoutedEventArgs e)
        {
            if (ButtonClicked != null)
            {
                ButtonClickEventArgs arg = new ButtonClickEventArgs();
                arg.CurrentRecipleNavigationStatus = RecipleNavigationStatus.CONNECT;
                ButtonClicked(this, arg);
            }
        }
    }
}
