/*
 * User control that lists discussion topics and opens modal windows. The constructor wires the
 * label click to open a NiceFoodCommentWindow and a list double-click to open a
 * CommentDetailWindow. UserControl_Loaded fills the list with sample topics built by CreateTopic.
 */
namespace RecipleModule {
    public partial class HealthDiscussArea : System.Windows.Controls.UserControl {
        public HealthDiscussArea() {
            InitializeComponent();
            // This must follow InitializeComponent, which creates the named controls these
            // handlers attach to.
            startUpHealthDiscussLable.MouseClicked += StartupHealthDiscussLableMouseClicked;
            recordList.DoubleClick += HealthDiscussDetailMouseDown;
        }
        private void StartupHealthDiscussLableMouseClicked(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            NiceFoodCommentWindow window = new NiceFoodCommentWindow();
            // ShowDialog blocks here until the window is closed.
            window.ShowDialog();
        }
        private void HealthDiscussDetailMouseDown(object sender, RecordListDoubleClickArgs e) {
            CommentDetailWindow window = new CommentDetailWindow();
            window.ShowDialog();
        }
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            const string recommendTitle = "【美食推荐】一亩三分地的辣子鸡块";
            System.Collections.ObjectModel.Collection<DiscussTopic> topics = new System.Collections.ObjectModel.Collection<DiscussTopic>();
            topics.Add(CreateTopic(recommendTitle, ColorEnum.RED));
            topics.Add(CreateTopic(recommendTitle, ColorEnum.BLUE));
            topics.Add(CreateTopic(recommendTitle, ColorEnum.YELLOW));
            topics.Add(CreateTopic("李先生饭店太贵", ColorEnum.BLACK));
            // Adds four more black topics, so the list holds eight: red, blue, yellow, then five
            // black.
            for (int i = 0; i < 4; i++) {
                topics.Add(CreateTopic(recommendTitle, ColorEnum.BLACK));
            }
            recordList.ItemsSource = topics;
        }
        /// <summary>
        /// Every topic gets the same city, user name and today's date at midnight; only the title
        /// and colour vary.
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
