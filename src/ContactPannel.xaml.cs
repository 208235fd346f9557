using System.Windows;
using System.Windows.Controls;

namespace RecipleModule
{
    /// <summary>
    /// The connection tab: shows the four service addresses and saves them.
    /// </summary>
    public partial class ContactPannel : UserControl
    {
        #region constructor
        public ContactPannel()
        {
            InitializeComponent();
        }
        #endregion

        #region handle events
        /// <summary>
        /// ServerAddress reads the database once, so the boxes show its cached addresses.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ServerAddress address = ServerAddress.Instance;
            this.adsAddressTxt.Text = address.GetAdsAddress();
            this.recipleAddressTxt.Text = address.GetRecipleAddress();
            this.foodAddressTxt.Text = address.GetFoodAddress();
            this.configureAddressTxt.Text = address.GetConfigureAddress();
        }

        /// <summary>
        /// Each setter saves the whole address row, so the four calls write it four times.
        /// </summary>
        private void saveBtn_Click(object sender, RoutedEventArgs e)
        {
            ServerAddress address = ServerAddress.Instance;
            address.SetAdsAddress(this.adsAddressTxt.Text.Trim());
            address.SetRecipleAddress(this.recipleAddressTxt.Text.Trim());
            address.SetFoodAddress(this.foodAddressTxt.Text.Trim());
            address.SetConfigureAddress(this.configureAddressTxt.Text.Trim());
            MessageBox.Show("保存成功！");
        }
        #endregion
    }
}
