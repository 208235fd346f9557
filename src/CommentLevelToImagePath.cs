/*
 * WPF converter that picks the enabled or disabled comment icon by comparing the level in the
 * value with the threshold string passed as the converter parameter.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace RecipleModule
{
    /// <summary>
    /// 转换器（将评论级别转换成的图像的路径）
    /// </summary>
    public class CommentLevelToImagePath : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {           
            CommentLevel level =(CommentLevel)value;
            string max = parameter as string;
            int valueTemp = (int)level;
            string path = @"../../Image/commentEnable.png";
            // The comparison is textual. Parameter "3" with level 2 gives the disabled icon,
            // because "3" sorts after "2"; with level 3 or 4 it gives the enabled icon. A null
            // parameter throws.
            if (max.CompareTo(valueTemp.ToString()) > 0)
            {
                path = @"../../Image/commentDisable.png";
            }  
          
            return path;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
