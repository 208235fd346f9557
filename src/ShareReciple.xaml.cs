/*
 * Code-behind for a control where a user puts together a recipe to share: main, aid and taste
 * ingredient tables, a disease list, a picture path and a list of make steps. Each manage button
 * opens a modal window on the matching data and rebuilds its label text from that data once the
 * window closes. Make steps arrive through the IMakeStepObserver callback AddMakeStep, which
 * numbers them and refreshes the list. The clear button removes the selected step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Data;
using Microsoft.Win32;

namespace RecipleModule
{
    /// <summary>
    /// Interaction logic for ShareReciple.xaml
    /// </summary>
    public partial class ShareReciple : UserControl, IMakeStepObserver
    {
        #region Data Member

        /// <summary>
        /// 主料
        /// </summary>
        private DataTable mainFoods = null;
        /// <summary>
        /// 辅料
        /// </summary>
        private DataTable aidFoods = null;

        /// <summary>
        /// 调料
        /// </summary>
        private DataTable tasteFoods = null;

        /// <summary>
        /// 疾病
        /// </summary>
        private Collection<Disease> diseases = null;

        /// <summary>
        /// 菜谱制作步骤
        /// </summary>
        private Collection<RecipleMakeStep> steps = null;

        /// <summary>
        /// 菜谱图片
        /// </summary>
        private string picturePath = null;

        #endregion

        /// <summary>
        /// Data holders are built before InitializeComponent, and handlers are attached after it,
        /// because the named buttons exist only once the XAML has loaded.
        /// </summary>
        public ShareReciple()
        {
            this.ConstructFoodDataTable(out this.mainFoods);
            this.ConstructFoodDataTable(out this.aidFoods);
            this.ConstructFoodDataTable(out this.tasteFoods);

            this.diseases = new Collection<Disease>();

            this.steps = new Collection<RecipleMakeStep>();

            this.InitializeComponent();

            this.mainBtn.MouseClicked += new EventHandler<MouseButtonEventArgs>(this.ManageMainLabelMouseClicked);
            this.aidBtn.MouseClicked += new EventHandler<System.Windows.Input.MouseButtonEventArgs>(ManageAidLabelMouseClicked);
            this.tasteBtn.MouseClicked += new EventHandler<MouseButtonEventArgs>(this.ManageTasteLabelMouseClicked);
            this.diseaseBtn.MouseClicked += new EventHandler<MouseButtonEventArgs>(this.ManageDiseaseLabelMouseClicked);
        }


        #region 创建带Weight的食物列表

        /// <summary>
        /// Every ingredient table gets the same three columns. ConstructFood reads FoodName and
        /// Weight by name, so renaming them breaks the labels.
        /// </summary>
        private void ConstructFoodDataTable(out DataTable table)
        {
            table = new DataTable("food");
            table.Columns.Add("FoodId", typeof(int));
            table.Columns.Add("FoodName", typeof(string));
            table.Columns.Add("Weight", typeof(int));

        }

        #endregion

        #region 食物管理事件

        /// <summary>
        /// The window receives the mainFoods table object itself, not a copy. The label built after
        /// ShowDialog returns shows whatever rows the table holds at that point.
        /// </summary>
        private void ManageMainLabelMouseClicked(object sender, MouseButtonEventArgs e)
        {
            FoodManagerWindow window = new FoodManagerWindow();
            window.Foods = new FoodManager().GetAllFood();
            window.FoodDataTable = this.mainFoods;
            window.ShowDialog();
            this.mainMetrailLabel.Content = this.ConstructFood(this.mainFoods);
        }

        /// <summary>
        /// Appends each row's name and weight with no separator between them, then '; ' after each
        /// row. Rows (Rice, 200) and (Egg, 2) give 'Rice200; Egg2; '. An empty table gives an empty
        /// string.
        /// </summary>
        private string ConstructFood(DataTable foodDataTable)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < foodDataTable.Rows.Count; i++)
            {
                builder.Append(foodDataTable.Rows[i]["FoodName"].ToString());
                builder.Append(foodDataTable.Rows[i]["Weight"].ToString());
                builder.Append("; ");
            }

            return builder.ToString();
        }

        /// <summary>
        /// Same flow as the main ingredients, using the aidFoods table and its label.
        /// </summary>
        private void ManageAidLabelMouseClicked(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            FoodManagerWindow window = new FoodManagerWindow();
            window.Foods = new FoodManager().GetAllFood(); window.FoodDataTable = this.aidFoods;
            window.ShowDialog();
            this.aidMetrailLabel.Content = this.ConstructFood(this.aidFoods);
        }


        /// <summary>
        /// Same flow again for the tasteFoods table and its label.
        /// </summary>
        private void ManageTasteLabelMouseClicked(object sender, MouseButtonEventArgs e)
        {
            FoodManagerWindow window = new FoodManagerWindow();
            window.Foods = new FoodManager().GetAllFood(); window.FoodDataTable = this.tasteFoods;
            window.ShowDialog();
            this.tasteMetrailLabel.Content = this.ConstructFood(this.tasteFoods);
        }

        #endregion

        #region 疾病管理事件

        /// <summary>
        /// After the dialog closes, the disease list is cleared and rebuilt. Each entry the window
        /// returns becomes a new Disease object that copies only its id and name. The label lists
        /// their names, each followed by '; '.
        /// </summary>
        private void ManageDiseaseLabelMouseClicked(object sender, MouseButtonEventArgs e)
        {
            DiseaseWindow window = new DiseaseWindow();
            window.SelectedDisease = this.diseases;
            window.ShowDialog();
            this.diseases.Clear();

            Collection<Disease> temp = window.SelectedDisease;
            Disease dd;
            StringBuilder builder = new StringBuilder();
            foreach (Disease d in temp)
            {
                builder.Append(d.DiseaseName);
                builder.Append("; ");

                dd = new Disease();
                dd.DiseaseId = d.DiseaseId;
                dd.DiseaseName = d.DiseaseName;
                this.diseases.Add(dd);
            }
            this.diseaseLabel.Content = builder.ToString();
        }

        #endregion


        #region 上传图片

        /// <summary>
        /// Only records the chosen picture's path. The file is not opened or checked here beyond
        /// the dialog's own existence checks.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;
            dialog.Multiselect = false;
            dialog.Filter = "所有图片文件(*.jpg;*.JPG;*.bmp;*.BMP;*.tiff;*.TIFF;*.pgn;*.PNG)" +
                            "|*.jpg;*.JPG;*.bmp;*.BMP;*.tiff;*.TIFF;*.pgn;*.PNG";
            bool? result = dialog.ShowDialog();
            // ShowDialog returns a nullable bool, so a cancelled or closed dialog leaves any
            // earlier picturePath unchanged.
            if (result != null && (bool)result)
            {
                this.picturePath = dialog.FileName;
            }
        }

        #endregion

        #region 制作步骤管理

        private void MakeStepButton_Click(object sender, RoutedEventArgs e)
        {
            // The observer is set before the modal window opens, so steps added while it is open
            // come back through AddMakeStep.
            MakeStepWindow window = new MakeStepWindow();
            window.Observer = this;
            window.ShowDialog();
        }

        private void ClearStepButton_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected, the user is told to pick a step and nothing is removed.
            if (this.recipleStepList.SelectedItem == null)
            {
                MessageBox.Show("请选择删除的制作步骤！");
                return;
            }
            this.steps.Remove(this.recipleStepList.SelectedItem);
            // Collection<T> raises no change notifications, so the list shows the change only
            // after ItemsSource is cleared and set again. Setting the same reference alone would
            // not refresh it.
            this.recipleStepList.ItemsSource = null;
            this.recipleStepList.ItemsSource = this.steps;
        }

        #endregion

        #region IMakeStepObserver 成员

        /// <summary>
        /// Called back by MakeStepWindow through the IMakeStepObserver set on it. The new id is
        /// one more than the last step's, so with ids 1 and 3 left the next step gets 4.
        /// </summary>
        public void AddMakeStep(RecipleMakeStep step)
        {
            // An empty list starts at 1, and removals never renumber the remaining steps.
            step.StepId = this.steps.Count == 0 ? 1 : this.steps[this.steps.Count - 1].StepId + 1;
            this.steps.Add(step);
            this.recipleStepList.ItemsSource = null;
            this.recipleStepList.ItemsSource = this.steps;
        }

        #endregion
    }
}
