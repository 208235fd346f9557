/*
 * Converts a bool to Visible for true and Collapsed for false. A null or non-bool value throws on
 * the cast, and converting back is not supported.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace RecipleModule
{
    public class TrueToVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Visibility visibility = Visibility.Hidden;

            bool temp = (bool)value;
            if (temp)
            {
                visibility = Visibility.Visible;
            }
            else
            {
                visibility = Visibility.Collapsed;//不分配位置信息                
            }            
            return visibility;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
