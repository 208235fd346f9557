/*
 * Displays a recipe's steps as a list. SetSteps splits one text into numbered RecipleMakeStep
 * items and binds them to the list, giving each a picture from the recipe's picture folder or a
 * built-in default. ItemsSource instead binds any collection directly, and whichever of the two
 * was called last supplies the list's items. SelectedItem reads back the chosen step.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace RecipleModule
{
    /// <summary>
    /// Interaction logic for RecipleStepList.xaml
    /// </summary>
    public partial class RecipleStepList : UserControl
    {
        #region data members
        private string steps;
        #endregion

        #region constructor
        public RecipleStepList()
        {
            InitializeComponent();
        }
        #endregion

        #region properties
        public System.Collections.IEnumerable ItemsSource
        {
            set
            {
                Binding binding = new Binding();
                binding.Source = value;
                BindingOperations.SetBinding(this.listView, ListView.ItemsSourceProperty, binding);    
            }
        }

        public RecipleMakeStep SelectedItem
        {
            get
            {
                // Null when nothing is selected or when the selected item is not a
                // RecipleMakeStep.
                RecipleMakeStep selectedItem = this.listView.SelectedItem as RecipleMakeStep;

                return selectedItem;
            }
        }

        /// <summary>
        /// recipleAlias names the subfolder under ReciplePictureDirectory that holds this recipe's
        /// step pictures.
        /// </summary>
        public void SetSteps(string steps, string recipleAlias)
        {
            this.steps = steps;

            System.Collections.ObjectModel.Collection<RecipleMakeStep> makesteps = this.ExtractSteps(steps, recipleAlias);

            Binding binding = new Binding();
            binding.Source = makesteps;
            BindingOperations.SetBinding(this.listView, ListView.ItemsSourceProperty, binding);
        }
        #endregion

        #region private method
        private System.Collections.ObjectModel.Collection<RecipleMakeStep> ExtractSteps(string steps, string recipleAlias)
        {
            System.Collections.ObjectModel.Collection<RecipleMakeStep> makesteps = new System.Collections.ObjectModel.Collection<RecipleMakeStep>();

            // Markers are a bracketed number of one or two digits, such as 【3】 or 【12】; the text
            // is split on them and the markers themselves are dropped.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("【\\d{1,2}】");
            string[] makeSteps = regex.Split(steps);

            if (makeSteps != null)
            {
                CFile file = new CFile();

                string path;
                int index = 1;

                string picPath = EnvironmentContainer.ReciplePictureDirectory + recipleAlias + "\\";

                foreach (string step in makeSteps)
                {
                    // Empty pieces, such as the one before a leading marker, are skipped and use
                    // up no number. Example: "【1】Wash【2】Cut" splits into "", "Wash" and "Cut", and
                    // this yields "【1】Wash" and "【2】Cut".
                    if (!string.IsNullOrEmpty(step))
                    {
                        RecipleMakeStep makestep = new RecipleMakeStep();
                        // Steps are renumbered from 1 in the order they appear, so the numbers in
                        // the source markers are not kept.
                        makestep.Content = "【" + index.ToString() + "】" + step;
                        // The picture file name is the step number plus ImageExtention. For
                        // example, step 2 of alias "a" looks for ReciplePictureDirectory + "a\2" +
                        // ImageExtention.
                        path = picPath + index.ToString() + EnvironmentContainer.ImageExtention;
                        if (System.IO.File.Exists(path))
                        {
                            makestep.Picture = file.LoadImage(path);
                        }
                        else
                        {
                            makestep.Picture = GetMakeStepImage(index);
                        }

                        makesteps.Add(makestep);

                        index++;
                    }
                }
            }

            return makesteps;
        }

        /// <summary>
        ///	Get the default image according to index
        /// </summary>
        private BitmapImage GetMakeStepImage(int stepIndex)
        {
            BitmapImage image = null;
            // Steps 1 to 10 get their matching default image; any other number, including 11 and
            // above, falls back to image 10.
            switch (stepIndex)
            {
                case 1:
                    image = MakeStepImage.Instance.DefaultMakeStepImage1;
                    break;
                case 2:
                    image = MakeStepImage.Instance.DefaultMakeStepImage2;
                    break;
                case 3:
                    image = MakeStepImage.Instance.DefaultMakeStepImage3;
                    break;
                case 4:
                    image = MakeStepImage.Instance.DefaultMakeStepImage4;
                    break;
                case 5:
                    image = MakeStepImage.Instance.DefaultMakeStepImage5;
                    break;
                case 6:
                    image = MakeStepImage.Instance.DefaultMakeStepImage6;
                    break;
                case 7:
                    image = MakeStepImage.Instance.DefaultMakeStepImage7;
                    break;
                case 8:
                    image = MakeStepImage.Instance.DefaultMakeStepImage8;
                    break;
                case 9:
                    image = MakeStepImage.Instance.DefaultMakeStepImage9;
                    break;
                case 10:
                    image = MakeStepImage.Instance.DefaultMakeStepImage10;
                    break;
                default:
                    image = MakeStepImage.Instance.DefaultMakeStepImage10;
                    break;
            }

            return image;
        }
        #endregion
    }
}
