/*
 * A window whose code-behind only builds its components and closes itself when its close button is
 * clicked.
 */
using System.Windows;

namespace RecipleModule
{
    /// <summary>
    /// Shows the comments of a discussion.
    /// </summary>
    public partial class CommentDetailWindow : Window
    {
        #region constructor
        public CommentDetailWindow()
        {
            InitializeComponent();
        }
        #endregion

        #region handle events
        private void closeBtn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
