/*
 * User control for food comments that mirrors the health discussion area. The label click opens a
 * NiceFoodCommentWindow and a list double-click opens a CommentDetailWindow, both modal.
 * UserControl_Loaded binds the list to eight sample topics made by CreateTopic.
 */
namespace RecipleModule {
    public partial class NiceFoodCommentArea : System.Windows.Controls.UserControl {
        public NiceFoodCommentArea() {
            InitializeComponent();
            // The controls exist only after InitializeComponent, so subscribing must come after
            // it.
            startUpNiceFoodCommentLable.MouseClicked += StartupNiceFoodCommentLableMouseClicked;
            recordList.DoubleClick += NiceFoodDetailMouseDown;
        }
        private void StartupNiceFoodCommentLableMouseClicked(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            NiceFoodCommentWindow window = new NiceFoodCommentWindow();
            window.ShowDialog();
        }
        private void NiceFoodDetailMouseDown(object sender, RecordListDoubleClickArgs e) {
            CommentDetailWindow window = new CommentDetailWindow();
            // The event arguments go unused, so the same empty detail window opens for every row.
            window.ShowDialog();
        }
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            const string recommendTitle = "【美食推荐】一亩三分地的辣子鸡块";
            System.Collections.ObjectModel.Collection<DiscussTopic> topics = new System.Collections.ObjectModel.Collection<DiscussTopic>();
            topics.Add(CreateTopic(recommendTitle, ColorEnum.RED));
            topics.Add(CreateTopic(recommendTitle, ColorEnum.BLUE));
            topics.Add(CreateTopic(recommendTitle, ColorEnum.YELLOW));
            topics.Add(CreateTopic("李先生饭店太贵", ColorEnum.BLACK));
            // With the four topics above, this gives eight rows; the last five are black.
            for (int i = 0; i < 4; i++) {
                topics.Add(CreateTopic(recommendTitle, ColorEnum.BLACK));
            }
            recordList.ItemsSource = topics;
        }
        /// <summary>
        /// City, user name and submit time (today at midnight) are fixed; only the title and colour
        /// come from the caller.
        /// </summary>
        private static DiscussTopic CreateTopic(string title, ColorEnum color) {
            DiscussTopic topic = new DiscussTopic();
            topic.Title = title;
            topic.City = "大连";
            topic.SubmitTime = System.DateTime.Today;
            topic.UserName = "Hero";
            topic.Color = color;
            return topic;
        }
    }
}
