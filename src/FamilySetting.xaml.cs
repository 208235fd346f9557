/*
 * Manages family members: the list is filled from FamilyManager when the tab loads and is filled
 * again after each add or delete. Diseases for the member being added are picked in a modal
 * DiseaseWindow and kept in a field until the add, then reset. Adding checks the typed nickname,
 * age and weight, then builds a Family from the boxes and the combo boxes.
 */
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace RecipleModule
{
    /// <summary>
    /// The family tab: lists the family members, adds one and deletes the selected one.
    /// </summary>
    public partial class FamilySetting : UserControl
    {
        #region data members
        /// <summary>
        /// One manager is created with the control and used for every read and every write.
        /// </summary>
        private FamilyManager familyManager;
        /// <summary>
        /// Diseases picked for the member being added.
        /// </summary>
        private Collection<Disease> diseases;
        #endregion

        #region constructor
        public FamilySetting()
        {
            InitializeComponent();
            familyManager = new FamilyManager();
            diseases = new Collection<Disease>();
        }
        #endregion

        #region bind data
        private void BindingFamily()
        {
            // A fresh result is assigned each time, so the list shows the members as they are now.
            this.familyListView.ItemsSource = familyManager.GetFamily();
        }
        #endregion

        #region handle events
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            BindingFamily();
        }

        /// <summary>
        /// Opens the disease window with the diseases picked so far and keeps what it returns.
        /// </summary>
        private void diseaseBtn_Click(object sender, RoutedEventArgs e)
        {
            DiseaseWindow window = new DiseaseWindow();
            window.SelectedDisease = this.diseases;
            // ShowDialog blocks until the window closes, so SelectedDisease read afterwards holds
            // the final choice.
            window.ShowDialog();
            this.diseases = window.SelectedDisease;

            StringBuilder builder = new StringBuilder();
            foreach (Disease disease in this.diseases)
            {
                builder.Append(disease.DiseaseName);
                // Every name is followed by "; ", so two diseases show as "first; second; ".
                builder.Append("; ");
            }
            this.diseaseLabel.Content = builder.ToString();
        }

        private void addBtn_Click(object sender, RoutedEventArgs e)
        {
            string nickName = this.nickNameTxt.Text.Trim();
            if (string.IsNullOrEmpty(nickName))
            {
                MessageBox.Show("请输入昵称！");
                return;
            }
            int age;
            if (!int.TryParse(this.ageTxt.Text.Trim(), out age) || age <= 0)
            {
                MessageBox.Show("请输入正确的年龄！");
                return;
            }
            double weight;
            // Weight is parsed with the current culture's decimal mark, and zero or below is
            // refused.
            if (!double.TryParse(this.weightTxt.Text.Trim(), out weight) || weight <= 0)
            {
                MessageBox.Show("请输入正确的体重！");
                return;
            }

            Family family = new Family();
            family.NickName = nickName;
            family.Age = age;
            // Each combo box item carries its enum value in its Tag, which is cast back here.
            family.Sex = (SEX)((ComboBoxItem)this.sexCombox.SelectedItem).Tag;
            family.Labor = (Labor)((ComboBoxItem)this.laborCombox.SelectedItem).Tag;
            family.Weigth = weight;
            family.StapleKind = (StapleKind)((ComboBoxItem)this.stapleCombox.SelectedItem).Tag;
            // The collection itself is handed over; a new one is made below, so later picks cannot
            // change the added member.
            family.Diseases = this.diseases;
            familyManager.AddFamily(family);

            // The form is cleared for the next member; the combo boxes keep their choices.
            this.nickNameTxt.Text = string.Empty;
            this.ageTxt.Text = string.Empty;
            this.weightTxt.Text = string.Empty;
            this.diseases = new Collection<Disease>();
            this.diseaseLabel.Content = string.Empty;
            BindingFamily();
        }

        private void deleteBtn_Click(object sender, RoutedEventArgs e)
        {
            Family family = this.familyListView.SelectedItem as Family;
            if (family == null)
            {
                MessageBox.Show("请选择家庭成员！");
                return;
            }
            // The member is deleted by FamilyId, and the list is then read again so that it no
            // longer appears.
            familyManager.DeleteFamilyById(family.FamilyId);
            BindingFamily();
        }
        #endregion
    }
}
