using System;
using System.Windows.Data;
using System.Windows;

namespace RecipleModule
{
    public class FalseToVisibility : IValueConverter
    {
        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Visibility result = Visibility.Hidden;
            // The value is unboxed without a check, so null or a non-bool value throws.
            bool vf = (bool)value;

            if (vf == false)
            {
                result = Visibility.Visible;
            }
            else
            {
                // True maps to Collapsed, not Hidden, so the element also gives up its layout
                // space.
                result = Visibility.Collapsed;
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
