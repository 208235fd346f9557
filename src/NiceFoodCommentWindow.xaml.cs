using System.Windows;

namespace RecipleModule
{
    /// <summary>
    /// NiceFoodCommentWindow.xaml 的交互逻辑
    /// </summary>
    public partial class NiceFoodCommentWindow : Window
    {
        /// <summary>
        /// ctor
        /// </summary>
        public NiceFoodCommentWindow()
        {
            // Builds the XAML tree, so the named comment area exists only after this call.
            InitializeComponent();
        }
    }
}
