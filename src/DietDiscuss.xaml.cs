using System.Windows.Controls;

namespace RecipleModule
{
    /// <summary>
    /// The diet discussion tab: health discussions and food comments side by side.
    /// </summary>
    public partial class DietDiscuss : UserControl
    {
        #region constructor
        public DietDiscuss()
        {
            InitializeComponent();
        }
        #endregion
    }
}
