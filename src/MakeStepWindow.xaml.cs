/*
 * Dialog for composing one recipe step. The user picks an image file, which is shown in the window
 * while its path goes into a label, and types the step text. The add button builds a
 * RecipleMakeStep from these and hands it to Observer, which must be set before adding.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

using Microsoft.Win32;

namespace RecipleModule
{
	/// <summary>
	/// Interaction logic for MakeStepWindow.xaml
	/// </summary>
	public partial class MakeStepWindow : Window
	{
		private IMakeStepObserver observer;

		#region construtor
		public MakeStepWindow()
		{
			this.InitializeComponent();
		}
		#endregion

		#region properties
		public IMakeStepObserver Observer
		{
			get { return observer; }
			set { observer = value; }
		}
		#endregion

		#region handle events
		private void selectBtn_Click(object sender, RoutedEventArgs e)
		{
			OpenFileDialog dg = new OpenFileDialog();
			dg.CheckFileExists = true;
			dg.CheckPathExists = true;
			dg.Multiselect = false;
			dg.Filter = "所有图片文件(*.jpg;*.JPG;*.bmp;*.BMP;*.tiff;*.TIFF;*.pgn;*.PNG)|*.jpg;*.JPG;*.bmp;*.BMP;*.tiff;*.TIFF;*.pgn;*.PNG";
			if (dg.ShowDialog() == true)
			{
				pathLabel.Content = dg.FileName;
				image.Source = new BitmapImage(new Uri(dg.FileName));
			}
		}

		private void closeBtn_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		private void AddBtn_Click(object sender, RoutedEventArgs e)
		{
			// Nothing is sent when the text is empty or only whitespace, and the window stays open
			// after adding, so several steps can be added in turn.
			if (!string.IsNullOrEmpty(commentTxt.Text.Trim()))
			{
				RecipleMakeStep makeStep = new RecipleMakeStep();
				makeStep.Content = commentTxt.Text.Trim();
				makeStep.ImagePath = pathLabel.Content.ToString();
				// Picture is loaded only when the label holds the path of an existing file;
				// otherwise only ImagePath is set.
				if (System.IO.File.Exists(makeStep.ImagePath))
				{
					makeStep.Picture = new BitmapImage(new Uri(makeStep.ImagePath));
				}

				observer.AddMakeStep(makeStep);
			}
		}
		#endregion
	}
}
