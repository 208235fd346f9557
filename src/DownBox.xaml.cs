/*
 * A WPF user control that builds a list of text rows in a grid, one row per added string, and
 * keeps a parallel list of those strings for lookup by index. Each row shows a gradient background
 * while the mouse is over it and turns white when the mouse leaves. The list is shown and hidden
 * by changing the grid's opacity, and losing focus hides it. Text typed in the input box is
 * trimmed and passed to whatever handler is set on TextChangedEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace RecipleModule
{
    /// <summary>
    /// DownBox.xaml 的交互逻辑
    /// </summary>
    public partial class DownBox : UserControl
    {
        public DownBox()
        {
            InitializeComponent();
            // The two gradient stops are opaque blues, darker at the start (blue 100) and brighter
            // at the end (blue 200), blended at 45 degrees to make the hover brush.
            Color color= new Color();
            color.A = 255;
            color.R = 0;
            color.G = 0;
            color.B = 100;

            Color color2 = new Color();
            color2.A = 255;
            color2.R = 0;
            color2.G = 0;
            color2.B = 200;
            brush = new LinearGradientBrush(color, color2, 45);
            // The list must exist before AddRow or GetString is called, since both use it without
            // a null check.
            items = new List<string>();
        }

        /// <summary>
        /// Grid row index for the next AddRow.
        /// </summary>
        private int number;//Grid的行数
        /// <summary>
        /// Size and font values are read when each row is created, so changing H, W, Font or
        /// FontSize affects only rows added afterwards.
        /// </summary>
        private double height=20;//条目的高度
        private double width =120;//条目的宽度
        private int fontSize = 15;//字体的大小
        private LinearGradientBrush brush;//填充画刷
        private FontFamily font;//使用的字体
        private List<string> items;//保存的条目
        /// <summary>
        /// This is a plain delegate rather than an event, so assigning TextChangedEvent replaces
        /// any handler set before it.
        /// </summary>
        private EventHandler<TextValueChangeEventArgs> textChangedEvent;

        public double H
        {
            get { return height; }
            set { height = value; }
        }
        public double W
        {
            get { return width; }
            set { width = value; }
        }
        public FontFamily Font
        {
            get { return font; }
            set { font = value; }
        }
        public int FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }

        public EventHandler<TextValueChangeEventArgs> TextChangedEvent
        {
            get { return textChangedEvent; }
            set { textChangedEvent = value; }
        }

        /// <summary>
        /// Adds one row definition, one text block placed in that row, and the string to items. As
        /// a result, number, the row-definition count and the items count each grow by one
        /// together.
        /// </summary>
        public void AddRow(string s)
        {
            this.grid.RowDefinitions.Add(new RowDefinition());
            TextBlock tb = new TextBlock();
            tb.Height = height;
            tb.Width = width;
            tb.Text = s;
            // With no Font set, the row keeps the font it inherits.
            if (font != null)
            {
                tb.FontFamily = font;
            }
            tb.FontSize = fontSize;
            tb.MouseEnter +=new MouseEventHandler(tb_MouseEnter);
            tb.MouseLeave +=new MouseEventHandler(tb_MouseLeave);
            this.grid.Children.Add(tb);
            // The row index is set after the block is added, using number; the first row gets 0
            // because number starts at its default of zero.
            tb.SetValue(Grid.RowProperty, number);
            number++;
            this.items.Add(s);
        }
        /// <summary>
        /// Returns an empty string for an out-of-range index, so a caller cannot tell a bad index
        /// apart from a stored empty string.
        /// </summary>
        public string GetString(int index)
        {
            string reStr=string.Empty;
            if (this.items.Count > index&&index>=0)
            {
                reStr=this.items[index];
            }
            return reStr;
        }
        public void RemoveString(int index)
        {
            if (index >= 0 && index < this.items.Count)
            {
                // Children and items are removed at the same index, which only matches while the
                // two stay in step. The rows below move up one, so no gap is left.
                this.grid.Children.RemoveAt(index);
                items.RemoveAt(index);
                // For example, with rows 0, 1 and 2 and index 1, the block that was in row 2 is
                // now child 1 and is moved to row 1.
                for (int i = index; i < this.grid.Children.Count; i++)
                {
                    this.grid.Children[i].SetValue(Grid.RowProperty, i);
                }
                // One row definition is now unused, so the last one is dropped, and number falls
                // with it so the next AddRow reuses that row.
                this.grid.RowDefinitions.RemoveAt(this.grid.RowDefinitions.Count - 1);
                number--;
            }
        }
        /// <summary>
        /// The hover handlers cast sender to TextBlock, so they only work when attached to the row
        /// blocks that AddRow creates.
        /// </summary>
        public void tb_MouseLeave(object sender, MouseEventArgs e)
        {
            TextBlock tb= ((TextBlock)sender);
            tb.Background = Brushes.White;
        }
        public void tb_MouseEnter(object sender, MouseEventArgs e)
        {
            TextBlock tb = ((TextBlock)sender);
            tb.Background = brush;
        }
        /// <summary>
        /// Only opacity changes, so the grid keeps its layout space while it is hidden.
        /// </summary>
        public void SetVisible()
        {
            this.grid.Opacity = 1;
        }
        public void SetHide()
        {
            this.grid.Opacity = 0;
        }

        private void UserControl_LostFocus(object sender, RoutedEventArgs e)
        {
            this.grid.Opacity = 0;
        }

        /// <summary>
        /// The event is raised only when a handler is set; the handler gets the original sender and
        /// the trimmed text.
        /// </summary>
        private void txtInput_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.textChangedEvent != null)
            {
                TextValueChangeEventArgs args = new TextValueChangeEventArgs();
                args.Text = this.txtInput.Text.Trim();
                this.textChangedEvent(sender, args);
            }
        }
    }
}
