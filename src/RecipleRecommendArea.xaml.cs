/*
 * A user control that tracks which recommendation day is selected, with three flags that raise
 * PropertyChanged so bindings can follow them. The constructor wires one click handler to the
 * today and after labels and starts with today selected. A click on the today label selects today,
 * and a click on any other FontLable sender selects the later day. Each click sets all three flags
 * and both labels' IsSelected, so only one of the two labels shows as selected.
 */
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Input;

namespace RecipleModule
{
    /// <summary>
    /// RecipleRecommendArea.xaml 的交互逻辑
    /// </summary>
    public partial class RecipleRecommendArea : UserControl, INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// These backing fields start false, and the property setters are the only code here that
        /// writes them.
        /// </summary>
        private bool isTodaySelected;
        private bool isPreSelected;
        private bool isAfterSelected;
        #endregion

        #region Constructor
        public RecipleRecommendArea()
        {
            InitializeComponent();
            // InitializeComponent has to run first, because the labels used here are set up by it.
            this.nowLable.MouseClicked += new System.EventHandler<MouseButtonEventArgs>(DayLabelMouseClicked);
            this.afterLable.MouseClicked += new System.EventHandler<MouseButtonEventArgs>(DayLabelMouseClicked);
            this.nowLable.IsSelected = true;
            // This is raised before any outside handler can attach, so a binding gets the starting
            // value by reading the property, not from this event.
            this.IsTodaySelected = true;
        }
        #endregion

        #region Public POs
        /// <summary>
        /// 当天
        /// </summary>
        public bool IsTodaySelected
        {
            get
            {
                return this.isTodaySelected;
            }
            set
            {
                // The event is raised on every set, even when the value is unchanged.
                this.isTodaySelected = value;
                this.OnPropertyChanged("IsTodaySelected");
            }
        }

        /// <summary>
        /// 前天
        /// </summary>
        public bool IsPreSelected
        {
            get
            {
                return this.isPreSelected;
            }
            set
            {
                this.isPreSelected = value;
                this.OnPropertyChanged("IsPreSelected");
            }
        }

        /// <summary>
        /// 明天
        /// </summary>
        public bool IsAfterSelected
        {
            get
            {
                return this.isAfterSelected;
            }
            set
            {
                this.isAfterSelected = value;
                this.OnPropertyChanged("IsAfterSelected");
            }
        }
        #endregion

        #region Event Handle
        private void DayLabelMouseClicked(object sender, MouseButtonEventArgs e)
        {
            // A sender that is not a FontLable is ignored.
            FontLable label = sender as FontLable;
            if (null != label)
            {
                if (label == this.nowLable)
                {
                    this.IsTodaySelected = true;
                    this.IsPreSelected = false;
                    this.IsAfterSelected = false;
                    this.nowLable.IsSelected = true;
                    this.afterLable.IsSelected = false;
                }
                else
                {
                    // Any FontLable other than the today label ends up here, so a further label
                    // wired to this handler would also select the later day.
                    this.IsTodaySelected = false;
                    this.IsPreSelected = false;
                    this.IsAfterSelected = true;
                    this.nowLable.IsSelected = false;
                    this.afterLable.IsSelected = true;
                }
            }
        }
        #endregion

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This is protected virtual so a subclass can change how the event is raised; all three
        /// property setters come through here.
        /// </summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, e);
            }  
        }
        #endregion

        private void OnPropertyChanged(string propertyName)
        {
            // Null or empty names are dropped, so the all-properties form of the event is never
            // raised from here.
            if (!string.IsNullOrEmpty(propertyName))
            {
                this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
