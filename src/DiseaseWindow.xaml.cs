/*
 * Lets the user pick diseases from a checkable list. The constructor fills the list view with one
 * CheckItem per stored disease, and the SelectedDisease property converts between those items and
 * Disease objects. Reading the property builds new Disease objects from the checked items, and
 * writing it ticks the items whose ids match. The list is filled in the constructor, so
 * SelectedDisease can be set at any time after construction.
 */
using System.Collections.ObjectModel;

using System.Windows;
using System.Windows.Controls;

namespace RecipleModule
{
    /// <summary>
    /// DiseaseWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DiseaseWindow : Window
    {
        #region 构造方法
        public DiseaseWindow()
        {
            this.InitializeComponent();
            this.BindingDisease();
        }
        #endregion

        #region 事件处理方法
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 加载所有的忌病，并显示到UI上。
        /// </summary>
        private void BindingDisease()
        {
            // Each disease becomes a CheckItem that carries only its id and name, so no other
            // Disease field reaches the list.
            CheckItem item;
            CheckItemCollection items = new CheckItemCollection();
            DiseaseManager manager = new DiseaseManager();
            Collection<Disease> diseases = manager.GetAllDisease();
            foreach (Disease disease in diseases)
            {
                item = new CheckItem();
                item.Id = disease.DiseaseId;
                item.Name = disease.DiseaseName;
                items.Add(item);
            }
            diseaseListView.ItemsSource = items;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 获取或设置该病忌窗口选定的病忌。
        /// </summary>
        public Collection<Disease> SelectedDisease
        {
            get
            {
                Collection<Disease> selectedDisease = new Collection<Disease>();
                // The getter returns new Disease objects that hold only id and name, not the
                // instances that BindingDisease loaded.
                Collection<CheckItem> selectedItems = this.diseaseListView.SelectedItems;
                foreach (CheckItem item in selectedItems)
                {
                    Disease disease = new Disease();
                    disease.DiseaseId = item.Id;
                    disease.DiseaseName = item.Name;
                    selectedDisease.Add(disease);
                }

                return selectedDisease;
            }
            set
            {
                Collection<Disease> selectedDisease = value;
                CheckItemCollection allDiseaseItems = this.diseaseListView.Items;

                // A null value or an empty list changes nothing. Items not named in value keep
                // whatever check state they already had.
                if (selectedDisease != null && allDiseaseItems != null)
                {
                    foreach (Disease disease in selectedDisease)
                    {
                        foreach (CheckItem item in allDiseaseItems)
                        {
                            if (item.Id == disease.DiseaseId)
                            {
                                item.IsSelected = true;
                                // The search stops at the first item with a matching id, so if two
                                // items share an id only the first is ticked.
                                break;
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
