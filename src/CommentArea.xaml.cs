using System.Windows.Controls;

namespace RecipleModule
{
    /// <summary>
    /// A comment form with a title and a text; nothing stores what is typed.
    /// </summary>
    public partial class CommentArea : UserControl
    {
        #region constructor
        public CommentArea()
        {
            InitializeComponent();
        }
        #endregion
    }
}
