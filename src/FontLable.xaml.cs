using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RecipleModule
{
    /// <summary>
    /// A text label that acts like a link: it raises MouseClicked when clicked and is drawn bold
    /// and underlined while selected.
    /// </summary>
    public partial class FontLable : UserControl
    {
        #region data members
        private bool isSelected;
        #endregion

        #region constructor
        public FontLable()
        {
            InitializeComponent();
        }
        #endregion

        #region events
        /// <summary>
        /// Raised when the left button is released over the label. A disabled label gets no mouse
        /// input, so it raises nothing.
        /// </summary>
        public event EventHandler<MouseButtonEventArgs> MouseClicked;
        #endregion

        #region properties
        /// <summary>
        /// The caption; plain CLR property, so it can be set from XAML but not bound.
        /// </summary>
        public string Text
        {
            get { return this.textBlock.Text; }
            set { this.textBlock.Text = value; }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                if (isSelected)
                {
                    this.textBlock.FontWeight = FontWeights.Bold;
                    this.textBlock.TextDecorations = TextDecorations.Underline;
                }
                else
                {
                    this.textBlock.FontWeight = FontWeights.Normal;
                    this.textBlock.TextDecorations = null;
                }
            }
        }
        #endregion

        #region handle events
        private void UserControl_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.MouseClicked != null)
            {
                this.MouseClicked(this, e);
            }
        }
        #endregion
    }
}
